/*
 * Turns a FileWaybillV3_v2 into XML text with XmlSerializer, writing into a memory stream and
 * reading it back as UTF-8.
 */
using LormeVan.BusinesLogic;
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class SaveTTN
    {
        
       public static string SerializeTTNXML_v2(FileWaybillV3_v2 fwb)
        {
            var formatter = new System.Xml.Serialization.XmlSerializer(typeof(FileWaybillV3_v2));
            string stxml = String.Empty;
            using (var ms = new MemoryStream())
            {
                formatter.Serialize(ms, fwb);
                // Rewinds the stream after writing; without this ReadToEnd starts at the end and
                // returns an empty string.
                ms.Position = 0;
                stxml = new StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }
            return stxml;
        }
    }
}
