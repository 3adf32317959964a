/*
 * Keeps the database records of a QueryAllTTN in step with its status. Each handled status writes
 * a history row. Status 1 also sends the request to the UTM and starts ticket polling, and status
 * 6 creates a follow-up request from the received ticket. Records chain through IDs stored back on
 * the entity: the edit record ID in BaseEditDoc feeds the send and history inserts, which in turn
 * fill DocSendID and BaseHistoryID.
 */
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using LormeVan.BusinesLogic;
using System.ComponentModel;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class EditStatusQueryAllTTN
    {
        public byte[] WaybillXML;
        public byte[] Form2XML;
        public byte[] OtherXML;

        /// <summary>
        /// Used as the entity's PropertyChanged handler; sender must be a QueryAllTTN or the cast
        /// throws. Statuses outside 1 to 6 are ignored.
        /// </summary>
        public void TTN_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            QueryAllTTN entity = (QueryAllTTN)sender;
            switch (entity.StatusInt)
            {
                case 1:
                    {
                        // The history row for status 1 is written before sending, so it exists
                        // even when the send fails.
                        EditStatus(entity);
                        A Check;
                        ActionSendQueryAllTTN action = new ActionSendQueryAllTTN();
                        action.SendActTTN(entity, out Check);

                        // The send counts as successful only if the reply carries a non-blank
                        // first url text, which becomes the signature; a null Check from demo
                        // mode, a blank reply or an exception takes the failure branch.
                        if (Check == null || Check.url == null || Check.url.Count == 0 || string.IsNullOrWhiteSpace(Check.url[0]?.Text))
                        {
                            // On failure the entity goes back to status 0 with the matching
                            // description, and the UTM error, or a pointer to the UTM log, is
                            // shown.
                            entity.StatusInt = 0;
                            entity.Status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusNotProcessed)entity.StatusInt);
                            string CheckErrorMessage = string.IsNullOrWhiteSpace(Check?.error) ? "Смотрите лог УТМ" : Check.error;
                            AppLogs.MessageLog($"Перезапрос ТТН № {entity.OperNumber} не был отправлен. {CheckErrorMessage}", ELogStatus.Information, true);
                        }
                        else
                        {
                            AppLogs.MessageLog($"Отправлен перезапрос ТТН № {entity.OperNumber} Получена подпись " + Check.url[0].Text, ELogStatus.Information);
                            entity.Signatura = Check.url[0].Text;
                            // The signature must be stored before InsertSendUTM, which copies it
                            // into the send record.
                            InsertSendUTM(entity);
                            // ChangeNewStatus is subscribed to GetTicket and also started once
                            // right away.
                            entity.GetTicket += entity.ChangeNewStatus;
                            entity.ChangeNewStatus(entity);
                        }
                    }
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                    EditStatus(entity);
                    break;
                case 6:
                    EditStatus(entity);
                    CreateDoc createDoc = new CreateDoc();
                    // Status 6 passes the entity's Ticket1 text to CreateDoc.AddRequestTTN after
                    // recording history.
                    createDoc.AddRequestTTN(entity.Ticket1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates the edit record only when the entity has none (BaseEditDoc is 0). Repeated calls
        /// therefore add history rows but not further edit records.
        /// </summary>
        public void StatusRedact(QueryAllTTN TTN)
        {
            if (TTN.BaseEditDoc == 0)
                NewRecordEdit(TTN);

            EditStatus(TTN);
        }

        /// <summary>
        /// Records the sent request against the existing edit record and keeps the new send ID on
        /// the entity for later ticket storage; BaseEditDoc must already be set.
        /// </summary>
        private void InsertSendUTM(QueryAllTTN TTN)
        {
            InsertDataBaseDoc inserDoc = new InsertDataBaseDoc();
            inserDoc.EditDocID = TTN.BaseEditDoc;
            inserDoc.Type = 9;
            inserDoc.SendXML = TTN.FileNotProcessedTTN;
            inserDoc.Signatura = TTN.Signatura;
            inserDoc.ObjectID = CurrentSettings_v2.Egais_ObjectID;
            DataBaseEgaisManager.InsertSendUTM_v2(inserDoc);
            TTN.DocSendID = inserDoc.DocSendID;
        }

        private void NewRecordEdit(QueryAllTTN TTN)
        {
            // The file text is stored as bytes in Encoding.Default, so reading it back needs the
            // same encoding.
            byte[] WaybillBufer = System.Text.Encoding.Default.GetBytes(TTN.FileNotProcessedTTN);
            InsertDataBaseDoc inserDoc = new InsertDataBaseDoc();
            inserDoc.TTNUTMID = 0;
            inserDoc.EditDoc = WaybillBufer;
            inserDoc.Type = 9;
            inserDoc.DateTimeStartEdit = System.DateTime.Now;
            inserDoc.DateTimeEndEdit = System.DateTime.Now;
            inserDoc.Note = string.Empty;
            inserDoc.TTNNumber = TTN.OperNumber.ToString();
            inserDoc.TTNRegID = string.Empty;
            inserDoc.TTNDate = TTN.Data;
            inserDoc.ObjectID = CurrentSettings_v2.Egais_ObjectID;
            // The insert fills EditDocID, which becomes the entity's BaseEditDoc for all later
            // inserts.
            DataBaseEgaisManager.InsertEditDoc_v2(inserDoc);
            TTN.BaseEditDoc = inserDoc.EditDocID;
        }

        /// <summary>
        /// Rewrites the stored bytes and time of the entity's existing edit record from its current
        /// FileNotProcessedTTN text; BaseEditDoc must already point at a record.
        /// </summary>
        public void UpdateRecordEdit(QueryAllTTN TTN)
        {
            byte[] WaybillBufer = System.Text.Encoding.Default.GetBytes(TTN.FileNotProcessedTTN);
            InsertDataBaseDoc inserDoc = new InsertDataBaseDoc();
            inserDoc.TTNUTMID = 0;
            inserDoc.EditDoc = WaybillBufer;
            inserDoc.Type = 9;
            inserDoc.DateTimeStartEdit = System.DateTime.Now;
            inserDoc.DateTimeEndEdit = System.DateTime.Now;
            inserDoc.Note = string.Empty;
            inserDoc.TTNNumber = TTN.OperNumber.ToString();
            inserDoc.TTNRegID = string.Empty;
            inserDoc.TTNDate = TTN.Data;
            inserDoc.ObjectID = CurrentSettings_v2.Egais_ObjectID;
            // The update targets the entity's existing edit record.
            inserDoc.EditDocID = TTN.BaseEditDoc;
            DataBaseEgaisManager.UpdateEditDoc(System.DateTime.Now, inserDoc.EditDoc, inserDoc.EditDocID);
            TTN.BaseEditDoc = inserDoc.EditDocID;
        }

        /// <summary>
        /// Appends one history row with the entity's current status under its edit record and keeps
        /// the new row ID in BaseHistoryID. Each call adds a row, so repeated status changes leave
        /// a full trail.
        /// </summary>
        public void EditStatus(QueryAllTTN TTN)
        {
            InsertDataBaseDoc inserDoc = new InsertDataBaseDoc();
            inserDoc.EditDocID = TTN.BaseEditDoc;
            inserDoc.Type = 9;
            inserDoc.Note = string.Empty;
            inserDoc.StatusInt = TTN.StatusInt;
            inserDoc.DateTimeEndEdit = System.DateTime.Now;
            DataBaseEgaisManager.InsertHistoryDoc_v2(inserDoc);
            TTN.BaseHistoryID = inserDoc.HistoryDocID;
        }
    }
}
