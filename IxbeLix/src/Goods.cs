/*
 * Wrap lists of good and good2 for XmlSerializer, each item written as a repeated Good element;
 * Goods2 takes the XML type name Goods.
 */
using System.Xml.Serialization;

namespace IxbeLix
{
    public class Goods
    {
		[XmlElement(ElementName="Good")]
		public System.Collections.Generic.List<good> good
		{
			get{ return _good;}
			set{ _good = value;}
		}
		
		private System.Collections.Generic.List<good> _good;
    }

    [XmlType(TypeName = "Goods")]
    public class Goods2
    {
		[XmlElement(ElementName="Good")]
		public System.Collections.Generic.List<good2> good
		{
			get{ return _good;}
			set{ _good = value;}
		}
		
		private System.Collections.Generic.List<good2> _good;
    }


}
