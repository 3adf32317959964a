/*
 * Root <Operations> document whose <Operation> children deserialize straight into the list,
 * without a separate array wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxbeLix
{
    [XmlRoot(ElementName = "Operations")]
    public class Operations
    {
        [XmlElement(ElementName = "Operation")]
        public List<Operation> Operation { get; set; }
    }
}
