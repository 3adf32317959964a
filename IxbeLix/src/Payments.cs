/*
 * Root <Payments> document. Each <Payment> child deserializes straight into the list, with no
 * inner wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxbeLix
{
    [XmlRoot(ElementName = "Payments")]
    public class Payments
    {
        [XmlElement(ElementName = "Payment")]
        public List<Payment> Payment { get; set; }
    }
}
