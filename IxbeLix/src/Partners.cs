/*
 * Root <Partners> document. Each <Partner> child deserializes into the list directly, with no
 * inner wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxbeLix
{
    [XmlRoot(ElementName = "Partners")]
    public class Partners
    {
        [XmlElement(ElementName = "Partner")]
        public List<Partner> Partner { get; set; }
    }
}
