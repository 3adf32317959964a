using System.IO;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LormeVan.Tests
{
    public class WithdrawalDocumentTests
    {
        /// <summary>
        /// A withdrawal from circulation is saved as XML (fWriteOffExcise) and sent to ГИС МТ as the JSON of the
        /// same document read back (fChestnyZnak): only the short marks and the filled fields go out.
        /// </summary>
        [Fact]
        public void SavedWithdrawalIsSentWithShortMarksAndFilledFieldsOnly()
        {
            var document = new WithDravalTurnoverDocument
            {
                Inn = "7700000000",
                DocumentDate = "13.12.2026",
                Products = new TeltaRexBindingList<Product>
                {
                    new Product { Cis = "0104600000000001215abcdef93abcd", ExciseShort = "0104600000000001215abcdef" }
                }
            };

            var serializer = new XmlSerializer(typeof(WithDravalTurnoverDocument));
            string xml;
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, document);
                xml = writer.ToString();
            }
            WithDravalTurnoverDocument saved;
            using (var reader = new StringReader(xml))
                saved = (WithDravalTurnoverDocument)serializer.Deserialize(reader);

            var json = JObject.Parse(JsonConvert.SerializeObject(saved));

            Assert.Equal("0104600000000001215abcdef", (string)json["products"][0]["cis"]);
            Assert.Equal("7700000000", (string)json["inn"]);
            Assert.Equal("EXPIRATION", (string)json["action"]);
            Assert.Equal("13.12.2026", (string)json["document_date"]);
            // Unset fields, the NONE document type and the product group stay out of the request.
            Assert.Null(json["document_type"]);
            Assert.Null(json["document_number"]);
            Assert.Null(json["ProductGroup"]);
            Assert.Equal("lp_shoes", saved.ProductGroup);
        }
    }
}
