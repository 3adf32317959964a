/*
 * Serializes a transfer between registers, sends it to the UTM, and returns the XML together with
 * the deserialized reply. TypeInt selects the direction: 3 is sent as TransferFromShop and 4 as
 * TransferToShop.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class ActionSendTransferRegistr
    {
        public void SendActTTN(ListGrid.TransferRegistr wc, out A Check, out string SendXML)
        {
            UTMLinks urlEgais = new UTMLinks();

            string type = String.Empty;
            SendXML = String.Empty;
            // Any other TypeInt leaves both type and SendXML empty. The empty check below then
            // shows the earlier-version message and returns.
            if (wc.TypeInt == 3)
            {
                type = "TransferFromShop";
                SendXML = SetDataTransferToShop.SerializeTransferFromShop(wc);
            }
            else if (wc.TypeInt == 4)
            {
                type = "TransferToShop";
                SendXML = SetDataTransferToShop.SerializeTransferToShop(wc);
            }

            Check = null;
            if (SendXML == String.Empty)
            {
                AppLogs.MessageLog("Документ был создан в более ранней версии программы. К сожалению, просмотр/редактирование и отправка не возможны.", ELogStatus.Error, true);
                return; ;
            }
            // Demo mode skips the send, so Check stays null and the caller treats the act as not
            // sent.
            if (!CurrentSettings_v2.Egais_Demo)
            {
                XmlDocument snapshot = new XmlDocument();
                
                //Получение результата
                var response = UTM.GetRequestDoc(type, type + ".xml", SendXML,
                                              CurrentSettings_v2.Egais_UTM);

                // An empty reply returns without logging here, and the caller reports the failure
                // from the null Check.
                if (string.IsNullOrWhiteSpace(response))
                {
                    return;
                }
                else
                {
                    //Формирование модели ответа от сервера
                    snapshot.LoadXml(response);

                    string actXML = snapshot.InnerXml;
                    using (XmlReader reader = XmlReader.Create(new StringReader(actXML)))
                    {
                        Check = (A)(new XmlSerializer(typeof(A))).Deserialize(reader);
                    }
                }
            }
        }
    }
}
