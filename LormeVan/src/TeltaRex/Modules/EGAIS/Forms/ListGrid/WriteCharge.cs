/*
 * Each row tracks a write-off act through its ticket statuses. Changing StatusInt raises
 * PropertyChanged and then ChangeStatus. ChangeNewStatus starts AsyncChangeStatus on a pool thread
 * through reflection. That loop polls the gateway once a minute for replies that match Signatura:
 * a first ticket moves status 1 to 2 or 3, and a second ticket moves 3 to 4 or 5. Each handled
 * reply is stored against DocSendID and then deleted from the gateway. When the second ticket is
 * accepted, the act's XML is deserialized and its positions' mark codes are updated in the
 * database.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    /// <summary>
    /// Grid row for a write-off act; same polling pattern as TransferRegistr, but with a different
    /// status numbering.
    /// </summary>
    public class WriteCharge : INotifyPropertyChanged
    {
        /// <summary>
        /// A plain delegate field, not an event; AsyncChangeStatus removes ChangeNewStatus from it
        /// once a final status is reached.
        /// </summary>
        public Action<WriteCharge> GetTicket;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling member's name, so the call from the StatusInt
        /// setter reports "StatusInt".
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public delegate void EgEventArgsHandler(object sender, EgEventArgsOperations e);
        public event EgEventArgsHandler ChangeStatus;
        /// <summary>
        /// Raises ChangeStatus with the new numeric status; nothing happens when no handler is
        /// attached.
        /// </summary>
        public void refrGrid(int statusInt)
        {
            ChangeStatus?.Invoke(this, new EgEventArgsOperations(statusInt));
        }
        public int TypeInt { get; set; }
        public string Type { get; set; }
        public int OperNumber { get; set; }
        public string FileWriteChargeXML { get; set; }
        public DateTime Data { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Backs StatusInt; the setter does not touch the Status text, so each place that sets
        /// StatusInt also sets Status itself.
        /// </summary>
        private int statusInt { get; set; }
        public int StatusInt
        {
            get
            {
                return statusInt;
            }
            set
            {
                // For example, setting 1 and then 3 raises both events once each, while setting 3
                // a second time raises nothing.
                if (value != statusInt)
                {
                    statusInt = value;
                    // PropertyChanged fires before ChangeStatus, and both run on the setting
                    // thread, which is a pool thread when the change comes from polling.
                    NotifyPropertyChanged();
                    refrGrid(value);
                }
            }
        }        
        public string Signatura { get; set; }
        public string Ticket { get; set; }
        public string Note { get; set; }
        public string NoteDescription { get; set; }

        public string TTNReg { get; set; }
        public string Identity { get; set; }
        public decimal DocSumConfirm { get; set; }
        public int BaseEditDoc { get; set; }
        public int BaseHistoryID { get; set; }
        /// <summary>
        /// The send record's id, which received tickets are stored against.
        /// </summary>
        public int DocSendID { get; set; }
        public string Registr { get; set; }

        /// <summary>
        /// Returns null instead of throwing when the stored XML does not fit FileActChargeWrite_v2;
        /// callers must check for null.
        /// </summary>
        public void DeserializeFile(out FileActChargeWrite_v2 fwb)
        {
            try
            {
                XmlDocument TTN_NodeXML = new XmlDocument();
                // LoadXml throws on malformed or null text, and the catch below turns that into a
                // null result.
                TTN_NodeXML.LoadXml(this.FileWriteChargeXML);
                using (XmlReader reader = XmlReader.Create(new StringReader(TTN_NodeXML.InnerXml)))
                {
                    XmlSerializer xmlSerializaer = new XmlSerializer(typeof(FileActChargeWrite_v2));
                    fwb = (FileActChargeWrite_v2)xmlSerializaer.Deserialize(reader);
                }
            }
            catch(Exception ex)
            {
                AppLogs.MessageLog(ex, "Возможно открываемый документ создан в более ранеей версии ПО. Открытие невозможно", ELogStatus.Information, true, true);
                fwb = null;
            }
        }
        #region Async
        /// <summary>
        /// The method is found by name, so it must stay public and keep its name; an unknown name
        /// gives null, and Invoke then throws inside the task.
        /// </summary>
        public async Task AsyncVoid(string s, object[] Parameters = null)
        {
            Type thisType = this.GetType();
            MethodInfo theMethod = thisType.GetMethod(s);
            await Task.Run(() => theMethod.Invoke(this, Parameters));
        }
        /// <summary>
        /// async void: the caller never observes exceptions thrown by the polling loop.
        /// </summary>
        public async void ChangeNewStatus(WriteCharge p)
        {
            object[] dParam = { p };
            await AsyncVoid("AsyncChangeStatus", dParam);
        }

        /// <summary>
        /// Final statuses here are 2 (first ticket rejected), 4 and 5; status 3 keeps polling for
        /// the second ticket.
        /// </summary>
        public void AsyncChangeStatus(WriteCharge p)
        {
            
            // Statuses 0, 1 and 3 keep the loop running; at 0 neither check acts, so it only
            // sleeps until the status is changed elsewhere.
            while (p.StatusInt != 2 && p.StatusInt != 4 && p.StatusInt != 5)
            {
                if (!CurrentSettings_v2.Egais_Demo)
                {
                    // First runs before second, so a reply that moves status 1 to 3 has its second
                    // ticket looked for in the same pass.
                    CheckStatusFirst(p);
                    CheckStatusSecond(p);
                }
                // Blocks the pool thread for a minute per pass; in demo mode the loop does nothing
                // but sleep.
                Thread.Sleep(60000);
            }
            GetTicket -= ChangeNewStatus;
        }

        private void CheckStatusFirst(WriteCharge p)
        {
            if (p.StatusInt != 1)
                return;
            
            FirstTicketTTN(p);
        }

        private void FirstTicketTTN(WriteCharge p)
        {
            // Replies are looked up by the signature, so without one the pass does nothing and the
            // status stays 1.
            if (string.IsNullOrWhiteSpace(p.Signatura))
                return;

            string[] GetReply; Byte[] TicketBuffer;
            UTMLinks GetAllDocsByReplyIDLinks = new UTMLinks();
            // When the bare signature finds no replies, the lookup retries with the configured id
            // and a hyphen prepended.
            GetReply = GetUTM.GetOutDoc(GetAllDocsByReplyIDLinks.GetAllDocsByReplyID, "", p.Signatura, "");
            if (GetReply == null || GetReply.Length == 0)
                GetReply = GetUTM.GetOutDoc(GetAllDocsByReplyIDLinks.GetAllDocsByReplyID, "", CurrentSettings_v2.Egais_FsrarID + "-" + p.Signatura, "");

            if (GetReply == null || GetReply.Length == 0)
                return;

            for (int i = 0; i < GetReply.Length; i++)
            {
                // A reply that parses without a Result is neither stored nor deleted, so it stays
                // in the gateway.
                Ticket t = GetDataInTTN.GetTicket(GetReply[i].ToString());
                string XML = GetUTM.GetXml(GetReply[i].ToString());
                // A reply with an empty body is skipped and is seen again on the next pass.
                if (string.IsNullOrWhiteSpace(XML))
                    continue;
                // The byte form depends on the system's default code page.
                TicketBuffer = System.Text.Encoding.Default.GetBytes(XML);
                if (t != null && t.Result != null)
                {
                    // Unlike the transfer, a first rejection here is status 2 and acceptance is
                    // status 3.
                    if (t.Result.Conclusion == ConclusionType.Rejected)
                    {
                        p.StatusInt = 2;
                        p.Status = EnumerationStatusActWriteCharge.GetDescription((EnumerationStatusActWriteCharge.StatusActWriteCharge)p.StatusInt);
                        AppLogs.MessageLog($"Получен тикет {t.Result.Conclusion} {t.Result.Comments} по ТТН № {p.OperNumber}", ELogStatus.Information);
                    }
                    else
                    {
                        p.StatusInt = 3;
                        p.Status = EnumerationStatusActWriteCharge.GetDescription((EnumerationStatusActWriteCharge.StatusActWriteCharge)p.StatusInt);
                        AppLogs.MessageLog($"Получен тикет {t.Result.Conclusion} {t.Result.Comments} по ТТН № {p.OperNumber}", ELogStatus.Information);
                    }
                    // A ticket without Comments is stored with an empty comment.
                    p.Ticket = t.Result.Comments?.ToString() ?? string.Empty;
                    DataBaseEgaisManager.InsertTickets(p.DocSendID, TicketBuffer, p.Ticket);
                    // The reply is deleted only after it is stored, so the next poll does not
                    // handle the same ticket again.
                    GetUTM.StartAsyncDeleteUTM(GetReply[i].ToString());
                }
            }
        }

        private void CheckStatusSecond(WriteCharge p)
        {
            // Status 3 means the first ticket was accepted and the processing result is still
            // awaited.
            if (p.StatusInt != 3)
                return;

            SecondTicketTTN(p);
        }

        /// <summary>
        /// Public, unlike the transfer's version, so it can be called outside the polling loop.
        /// </summary>
        public void SecondTicketTTN(WriteCharge p)
        {
            // Without a signature no replies can be matched, so the call returns with the status
            // unchanged.
            if (string.IsNullOrWhiteSpace(p.Signatura))
                return;

            String[] GetReply; Byte[] TicketBuffer;
            UTMLinks GetAllDocsByReplyIDLinks = new UTMLinks();
            GetReply = GetUTM.GetOutDoc(GetAllDocsByReplyIDLinks.GetAllDocsByReplyID, "", p.Signatura, "");
            if (GetReply == null || GetReply.Length == 0)
                GetReply = GetUTM.GetOutDoc(GetAllDocsByReplyIDLinks.GetAllDocsByReplyID, "", CurrentSettings_v2.Egais_FsrarID + "-" + p.Signatura, "");

            if (GetReply == null || GetReply.Length == 0)
                return;

            for (int i = 0; i < GetReply.Length; i++)
            {
                Ticket t = GetDataInTTN.GetTicket(GetReply[i].ToString());
                string XML = GetUTM.GetXml(GetReply[i].ToString());
                if (string.IsNullOrWhiteSpace(XML))
                    continue;
                TicketBuffer = System.Text.Encoding.Default.GetBytes(XML);
                // Only replies carrying an OperationResult are handled; first-ticket replies are
                // left in place by this pass.
                if (t != null && t.OperationResult != null)
                {
                    if (t.OperationResult.OperationResult == ConclusionType.Rejected)
                    {
                        p.StatusInt = 5;
                        p.Status = EnumerationStatusActWriteCharge.GetDescription((EnumerationStatusActWriteCharge.StatusActWriteCharge)p.StatusInt);
                        AppLogs.MessageLog($"Получен тикет {t.OperationResult.OperationResult} {t.OperationResult.OperationComment} по ТТН № {p.OperNumber}", ELogStatus.Information);
                    }
                    else
                    {
                        // The registration id is taken only on acceptance, before the stamps are
                        // marked.
                        p.TTNReg = t.RegId;
                        p.StatusInt = 4;
                        p.Status = EnumerationStatusActWriteCharge.GetDescription((EnumerationStatusActWriteCharge.StatusActWriteCharge)p.StatusInt);
                        AppLogs.MessageLog($"Получен тикет {t.OperationResult.OperationResult} {t.OperationResult.OperationComment} по ТТН № {p.OperNumber}", ELogStatus.Information);
                        FileActChargeWrite_v2 FileWriteChargeFile;
                        // Stamps are updated only when the act's XML still deserializes; otherwise
                        // the ticket is still stored and the reply deleted.
                        p.DeserializeFile(out FileWriteChargeFile);
                        // When deserialization failed, the null file skips all stamp updates.
                        if (FileWriteChargeFile != null)
                        foreach (PositionChargeWrite_v2 pos in FileWriteChargeFile.Positions)
                        {
                            // Positions without mark codes are skipped.
                            if (pos.MarkCodes == null) continue;
                            // Beer codes are parsed into an item mark and linked to the position's
                            // FormaB; other codes are reset directly by their raw string.
                            if(pos.IsBeer)
                            {
                                foreach (string code in pos.MarkCodes)
                                {
                                    // countparent is not used.
                                    ItemMark im = MarkProduction.ToMarkType(code, out long countparent);
                                    // Both updates use the parsed mark value together with the
                                    // position's FormaB.
                                    DataBaseEgaisManager.UpdateEgaisExciseBeer(im.Value, pos.FormaB);
                                    DataBaseEgaisManager.UpdateOperationsAlcohol(pos.FormaB, im.Value);
                                }
                            }
                            else foreach (string code in pos.MarkCodes)
                            {
                                // Non-beer codes are passed with 0.
                                DataBaseEgaisManager.UpdateEgaisExcise(code, 0);                                
                            }
                        }
                    }
                    // Unlike the first ticket, the comment is stored exactly as received, with no
                    // empty-string fallback.
                    p.Ticket = t.OperationResult.OperationComment;
                    // Uses this instance's DocSendID, not p's; see AsyncChangeStatus.
                    DataBaseEgaisManager.InsertTickets(DocSendID, TicketBuffer, t.OperationResult.OperationComment);
                    GetUTM.StartAsyncDeleteUTM(GetReply[i].ToString());
                }
            }
        }
        #endregion
    }
}
