/*
 * Builds the XML text of two query documents for a given FSRAR_ID. Each method wraps the ID in a
 * Documents envelope whose body holds an empty QueryParameters. The two differ only in the
 * ItemElementName chosen for that body. Each result is serialized with XmlSerializer into memory
 * and read back as a string.
 */
using System;
using System.IO;
using System.Text;

using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class Quantity
    {
        /// <summary>
        /// Selects QueryRests_v3 as the body item; otherwise identical to SerializeQueryR2.
        /// </summary>
        public static string SerializeQueryR1(string FSRARID)
        {
            Documents docs = new Documents
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = FSRARID // FSRARID
                },
                Document = new DocBody()
                {
                    ItemElementName = ItemChoiceType.QueryRests_v3,
                    Item = new QueryParameters()
                }
            };
            var serializer = new XmlSerializer(typeof(Documents));
            String str1 = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.Serialize(ms, docs);
                // Serialization leaves the position at the end of the stream; without rewinding,
                // ReadToEnd would return an empty string.
                ms.Position = 0;
                // The bytes are read back as UTF-8 while the stream is still open inside the using
                // block.
                StreamReader s1 = new StreamReader(ms, Encoding.UTF8);
                str1 = s1.ReadToEnd();
            }

            return str1;
        }

        /// <summary>
        /// Same steps as SerializeQueryR1, but the body is tagged QueryRestsShop_v2.
        /// </summary>
        public static string SerializeQueryR2(string FSRARID)
        {
            Documents docs = new Documents
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = FSRARID // FSRARID
                },
                Document = new DocBody()
                {
                    ItemElementName = ItemChoiceType.QueryRestsShop_v2,
                    Item = new QueryParameters()
                }
            };
            var serializer = new XmlSerializer(typeof(Documents));
            String str1 = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.Serialize(ms, docs);
                ms.Position = 0;
                StreamReader s1 = new StreamReader(ms, Encoding.UTF8);
                str1 = s1.ReadToEnd();
            }

            return str1;
        }
    }
}
