/*
 * Sends a prepared request under document type QueryNATTN to the UTM and deserializes the reply
 * into an A. Check stays null in demo mode, on a blank reply and on any exception.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class ActionSendQueryAllTTN
    {
        public void SendActTTN(QueryAllTTN TTN, out A Check)
        {
            Check = null;
            try
            {
                String DocType = "QueryNATTN";
                // The request body is taken as-is from the entity; no serialization happens here.
                String XML = TTN.FileNotProcessedTTN;
                if (!CurrentSettings_v2.Egais_Demo)
                {
                    XmlDocument TTN_NodeXML = new XmlDocument();
                    String Reply = UTM.GetRequestDoc(DocType, DocType + ".xml", XML, CurrentSettings_v2.Egais_UTM);
                    if (string.IsNullOrWhiteSpace(Reply))
                    { AppLogs.MessageLog("Документ не был отправлен, смотрите лог УТМ", ELogStatus.Information); return; }
                    TTN_NodeXML.LoadXml(Reply);

                    using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(TTN_NodeXML.InnerXml)))
                    {
                        XmlSerializer xmlSerializaer = new XmlSerializer(typeof(A));
                        Check = (A)xmlSerializaer.Deserialize(reader);
                    }
                }
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "", ELogStatus.Information, false, true);
            }
        }
    }
}
