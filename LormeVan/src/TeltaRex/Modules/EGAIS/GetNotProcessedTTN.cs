/*
 * Builds outgoing query requests as XML text. Each method replaces the static Documents with a new
 * envelope that carries the sender's FSRAR_ID and a QueryParameters body holding a single
 * parameter. It then serializes that envelope with XmlSerializer into a memory stream and reads it
 * back as a string. SenNotProcessedTTN puts the id itself under the parameter name "Код" with the
 * QueryNATTN choice. SendReAnswerTTN sends WbRegID with the QueryResendDoc choice. Documents keeps
 * the last request built.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    class GetNotProcessedTTN
    {
        public static Documents Documents = new Documents();
        public static string SenNotProcessedTTN(string FsrarID)
        {
            // ItemElementName and Item are set together here, so the query kind and its parameters
            // travel in the same envelope.
            Documents = new Documents
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = FsrarID
                },
                Document = new DocBody
                {
                    ItemElementName = ItemChoiceType.QueryNATTN,
                    Item = new QueryParameters()
                    {
                        Parameters = new Parameter[]{
                            new Parameter() { Name="Код", Value= FsrarID }
                        }
                    }
                }
            };

            var serializer = new XmlSerializer(typeof(Documents));

            string s = "";
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, Documents);
                // The stream must be rewound after writing. Otherwise the reader starts at the end
                // and returns an empty string.
                stream.Position = 0;
                // The serialized bytes are decoded as UTF-8 to produce the returned text.
                s = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }

            return s;
        }

        public static string SendReAnswerTTN(string FsrarID, string WbRegID)
        {
            // This is the same envelope as above, but with a QueryResendDoc choice and the waybill
            // registration id as its only parameter.
            Documents = new Documents
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = FsrarID
                },
                Document = new DocBody
                {
                    ItemElementName = ItemChoiceType.QueryResendDoc,
                    Item = new QueryParameters()
                    {
                        Parameters = new Parameter[]{
                            new Parameter() { Name="WbRegID", Value= WbRegID }
                        }
                    }
                }
            };

            var serializer = new XmlSerializer(typeof(Documents));

            string s = "";
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, Documents);
                // Rewinding is needed here for the same reason, or the result would be empty.
                stream.Position = 0;
                s = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }

            return s;
        }
    }
}
