/*
 * Serializes a write-off or registration act, posts it to the UTM unless demo mode is on, and
 * deserializes the reply into an A instance for the caller to inspect. Check stays null when
 * nothing was sent: on an empty serialization, in demo mode, or on an empty UTM reply.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class ActionSendActBalance
    {
        public void SendActTTN(WriteCharge wc, out A Check, out string SendXML)
        {
            var urlEgais = new UTMLinks();

            Check = null;

            // The document type is the third '|'-separated part of the description for the act's
            // TypeInt, so a description with fewer than three parts makes the index throw.
            string type = EnumInfoTypeDocs.GetDescription((EnumInfoTypeDocs.InfoTypeDocs)wc.TypeInt).Split('|')[2];

            SendXML = ChargeWriteXML.SerializeAct_v2(wc);

            // An empty serialization result is treated as a document the current format cannot
            // handle, so it is reported and nothing is sent.
            if (SendXML == string.Empty)
            {
                AppLogs.MessageLog("Документ был создан в более ранней версии программы. К сожалению, просмотр/редактирование и отправка не возможны.", ELogStatus.Error, true);
                return;
            }

            if (!CurrentSettings_v2.Egais_Demo)
            {
                var snapshot = new XmlDocument();

                //Получение результата
                var response = UTM.GetRequestDoc(type, type + ".xml", SendXML, CurrentSettings_v2.Egais_UTM);

                if (string.IsNullOrWhiteSpace(response))
                {
                    AppLogs.MessageLog("Документ не был отправлен. Смотрите лог УТМ", ELogStatus.Error, true);

                    // Puts the act back to Edit so it can be corrected and sent again.
                    wc.StatusInt = (int)EnumerationStatusActWriteCharge.StatusActWriteCharge.Edit;
                    return;
                }
                else
                {
                    //Формирование модели ответа от сервера
                    snapshot.LoadXml(response);

                    var actXML = snapshot.InnerXml;
                    using (var reader = XmlReader.Create(new StringReader(actXML)))
                    {
                        Check = (A)(new XmlSerializer(typeof(A))).Deserialize(reader);
                    }
                }
            }
        }
    }
}
