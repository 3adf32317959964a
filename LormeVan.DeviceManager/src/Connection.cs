/*
 * Holds a device's connection settings for XML serialization, with each property mapped to the
 * element name in its attribute. When the COM or BaudRate element is absent, deserialization keeps
 * the defaults COM1 and 115200.
 */
using System.Xml.Serialization;

namespace LormeVan.DeviceManager
{
  [XmlRoot(ElementName="connection")]
  public class Connection
  {
    [XmlElement(ElementName="deviceID")]
    public string DeviceID { get; set; }

    [XmlElement(ElementName="COM")]
    public string COM { get; set; } = "COM1";

    [XmlElement(ElementName="BaudRate")]
    public int BaudRate { get; set; } = 115200;

    [XmlElement(ElementName="ConnectType")]
    public int ConnectType { get; set; }

    [XmlElement(ElementName="IPPort")]
    public string IPPort { get; set; }

    [XmlElement(ElementName="login")]
    public string Login { get; set; }

    [XmlElement(ElementName="password")]
    public string Password { get; set; }

    [XmlElement(ElementName="timeOut")]
    public int TimeOut { get; set; }
  }
}
