/*
 * One cheque line for XML output; its barcode and price are written as attributes, not child
 * elements.
 */
using System.Xml.Serialization;

namespace LormeVan.DeviceManager.API.DmDk
{
	public class Bottle
	{
		[XmlAttribute("barcode")]
		public string Barcode { get; set; }
		[XmlAttribute("price")]
		public string Price { get; set; }
	}
}
