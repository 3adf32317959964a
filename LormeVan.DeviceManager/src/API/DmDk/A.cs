using System.Xml.Serialization;

namespace LormeVan.DeviceManager.API.DmDk
{
	/// <summary>
	/// Ответ транспортного модуля на чек: подпись и ссылка, или текст ошибки.
	/// </summary>
	[XmlRoot("A")]
	public class A
	{
		[XmlElement("url")]
		public string Url { get; set; }
		[XmlElement("sign")]
		public string Sign { get; set; }
		[XmlElement("error")]
		public string Error { get; set; }
	}
}
