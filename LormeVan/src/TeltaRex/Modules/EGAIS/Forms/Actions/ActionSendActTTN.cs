/*
 * Builds the XML reply to an incoming waybill (TTN), sends it to the UTM, and returns both the XML
 * and the deserialized server answer. The TTN status decides what is sent. Received, conducted and
 * "other" waybills get an act in the schema version that matches the stored waybill. A waybill in
 * edit gets a repeal request built from its registration ID. Any other status returns at once with
 * SendXML empty and Check null.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class ActionSendActTTN
    {
        public void SendActTTN(Purchases TTN, int typeAct, out A Check, out string SendXML)
        {
            var urlEgais = new UTMLinks();

            SendXML = string.Empty;
            Check = null;

            var typeDoc = string.Empty;
            FileWaybillV3 fileWaybillV3;
            switch ((EnumerationStatusTTN.StatusTTN)TTN.StatusInt)
            {
                //получен или проведен - подтверждаем
                case EnumerationStatusTTN.StatusTTN.Recieved:
                case EnumerationStatusTTN.StatusTTN.Conducted:
                case EnumerationStatusTTN.StatusTTN.Other:
                    fileWaybillV3 = GetDataInTTN.GetTTN(TTN.FileWaybillString);
                    // The stored waybill's choice type picks both the document type name and the
                    // serializer, so a v3 waybill is answered with a v3 act and any other choice
                    // type with a v4 act.
                    typeDoc = fileWaybillV3.ItemChoiceType == ItemChoiceType.WayBill_v3
                                  ? "WaybillAct_v3"
                                  : "WaybillAct_v4";

                    SendXML = fileWaybillV3.ItemChoiceType == ItemChoiceType.WayBill_v3
                         ? WaybillAct.SerializeAct(typeAct, CurrentSettings_v2.Egais_FsrarID, TTN)
                         : WaybillAct.SerializeAct_type4(typeAct, CurrentSettings_v2.Egais_FsrarID, TTN);
                    break;
                case EnumerationStatusTTN.StatusTTN.InEdit:
                    SendXML = WaybillAct.SerializeRequestRepealWB(CurrentSettings_v2.Egais_FsrarID, TTN.TTNReg);
                    typeDoc = EgaisDocsTypes.RequestRepealWB.ToString();
                    break;
                default:
                    return;
            }

            // In demo mode the XML is built but not sent, so Check stays null.
            if (!CurrentSettings_v2.Egais_Demo)
            {
                var snapshot = new XmlDocument();

                //Получение результата
                var response = UTM.GetRequestDoc(typeDoc, typeDoc + ".xml", SendXML, CurrentSettings_v2.Egais_UTM);

                if (string.IsNullOrWhiteSpace(response))
                {
                    AppLogs.MessageLog("Документ не был отправлен, смотрите лог УТМ", ELogStatus.Error, false);
                    return;
                }
                else
                {
                    //Формирование модели ответа от сервера
                    snapshot.LoadXml(response);

                    var actXML = snapshot.InnerXml;
                    using (var reader = XmlReader.Create(new StringReader(actXML)))
                    {
                        Check = (A) new XmlSerializer(typeof (A)).Deserialize(reader);
                    }
                }
            }
        }
    }
}
