/*
 * Builds the outgoing XML for a return transfer according to its numeric status, posts it to the
 * UTM and turns the UTM's reply into an A object. Both outputs start empty, and they stay empty
 * for any status the switch does not handle.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class ActionSendActTransferReturn
    {
        /// <summary>
        /// Both out values are set before the switch, so every return path leaves them defined; in
        /// demo mode SendXML is filled but Check stays null.
        /// </summary>
        public void SendActTTN(ReturnTransfer TTN, out A Check, out String SendXML)
        {
            SendXML = string.Empty;
            Check = null;

            String DocType = string.Empty;
            switch (TTN.StatusInt)
            {
                case 1:
                    SendXML = ReturnShipperXML.SerializeReturn(TTN, (EnumInfoTypeDocs.InfoTypeDocs)TTN.TypeDoc);
                    DocType = EgaisDocsTypes.WayBill_v4.ToString();
                    break;
                case 11:
                    // Statuses 11 and 12 build the same ticket type and differ only in the first
                    // argument passed to SerializeConfirmTicket.
                    SendXML = ReturnShipperXML.SerializeConfirmTicket(0, TTN);
                    DocType = EgaisDocsTypes.WayBillTicket.ToString();
                    break;
                case 12:
                    SendXML = ReturnShipperXML.SerializeConfirmTicket(1, TTN);
                    DocType = EgaisDocsTypes.WayBillTicket.ToString();
                    break;
                case 15:
                    SendXML = WaybillAct.SerializeAct_RejectReturn(CurrentSettings_v2.Egais_FsrarID, TTN);
                    DocType = EgaisDocsTypes.WaybillAct_v4.ToString();
                    break;
                default:
                    return;
            }

            if (!CurrentSettings_v2.Egais_Demo)
            {
                XmlDocument TTN_NodeXML = new XmlDocument();
                String Reply = UTM.GetRequestDoc(DocType, DocType + ".xml", SendXML, CurrentSettings_v2.Egais_UTM);
                // A blank reply returns with SendXML still holding the built document and Check
                // null.
                if (string.IsNullOrWhiteSpace(Reply))
                    return;
                TTN_NodeXML.LoadXml(Reply);

                // The reply is loaded into an XmlDocument first, so malformed XML throws there
                // before deserialization starts; nothing in this method catches it.
                using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(TTN_NodeXML.InnerXml)))
                {
                    XmlSerializer xmlSerializaer = new XmlSerializer(typeof(A));
                    Check = (A)xmlSerializaer.Deserialize(reader);
                }
            }
        }
    }
}
