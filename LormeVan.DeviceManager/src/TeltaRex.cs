/*
 * Root object for XML serialization of a list of Devices_v2 entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LormeVan.DeviceManager
{
    public class TeltaRex
    {
        /// <summary>
        /// Each entry is written as a repeated Devices element with no wrapping list element.
        /// </summary>
        [XmlElement("Devices")]
        public List<Devices_v2> Devices { get; set; }

        public TeltaRex() { }

        public TeltaRex(List<Devices_v2> devices)
        {
            this.Devices = devices;
        }
    }
}
