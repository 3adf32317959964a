/*
 * XML shape of a cheque posted to the transport module: header values become attributes, and each
 * Bottle becomes a child element. SendCheque chooses ChequeKpp, which adds a kpp attribute, when
 * the organization has a non-blank TaxNumber.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LormeVan.DeviceManager.API.DmDk
{
	// Для организации без КПП
	public class Cheque
	{
		[XmlAttribute("inn")]
		public string INN { get; set; }
		[XmlAttribute("datetime")]
		public string DateTime { get; set; }
		[XmlAttribute("kassa")]
		public string Kassa { get; set; }
		[XmlAttribute("address")]
		public string Address { get; set; }
		[XmlAttribute("name")]
		public string Name { get; set; }
		[XmlAttribute("number")]
		public string Number { get; set; }
		/// <summary>
		/// Смена.
		/// </summary>
		[XmlAttribute("shift")]
		public string Shift { get; set; }
		/// <summary>
		/// Each Bottle is written directly under the cheque element, with no wrapping list element.
		/// </summary>
		[XmlElement("Bottle")]
		public List<Bottle> Bottles { get; set; } = new List<Bottle>();
	}

	// Для организации с КПП
	public class ChequeKpp : Cheque
	{
		[XmlAttribute("kpp")]
		public string KPP { get; set; } = string.Empty;
	}
}
