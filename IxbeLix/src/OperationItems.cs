/*
 * Wraps repeated <OperationItem> elements. XmlElement on the list puts them directly under
 * <OperationItems>, with no extra array element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxbeLix
{
    [XmlRoot(ElementName = "OperationItems")]
    public class OperationItems
    {
        [XmlElement(ElementName = "OperationItem")]
        public List<OperationItem> OperationItem { get; set; }
    }
}
