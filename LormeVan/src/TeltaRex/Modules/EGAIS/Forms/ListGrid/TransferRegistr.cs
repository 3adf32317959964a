/*
 * Grid row for a transfer-register document whose status moves forward by polling the UTM for
 * tickets. Setting StatusInt raises both PropertyChanged and ChangeStatus with the new value.
 * ChangeNewStatus runs AsyncChangeStatus on a pool thread, which checks every 60 seconds. While
 * status is 1 it looks for the receipt ticket (moving to 2 or 3), and while status is 2 it looks
 * for the operation ticket (moving to 4 or 5). Each accepted ticket is stored and then deleted
 * from the UTM. DeserializeFile reads the stored XML into TransferRegistrFile.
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

    public class TransferRegistr : INotifyPropertyChanged
    {
        /// <summary>
        /// GetTicket is a public field, not an event, so outside code can invoke or replace it;
        /// AsyncChangeStatus removes this instance's ChangeNewStatus from it when polling ends.
        /// </summary>
        public Action<TransferRegistr> GetTicket;
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public delegate void EgEventArgsHandler(object sender, EgEventArgsOperations e);
        public event EgEventArgsHandler ChangeStatus;
        /// <summary>
        /// Raises ChangeStatus with the given status, so a grid can refresh without reading the
        /// row.
        /// </summary>
        public void refrGrid(int statusInt)
        {
            ChangeStatus?.Invoke(this, new EgEventArgsOperations(statusInt));
        }

        public int TypeInt { get; set; }
        public string Type { get; set; }
        public int OperNumber { get; set; }
        public string FileTransferRegistrXML { get; set; }
        public DateTime Data { get; set; }
        public string Status { get; set; }
        private int statusInt { get; set; }
        public int StatusInt
        {
            get
            {
                return statusInt;
            }
            set
            {
                // An unchanged value raises neither event.
                if (value != statusInt)
                {
                    statusInt = value;
                    NotifyPropertyChanged();
                    // Both events fire on the thread that sets the status, which during polling is
                    // a pool thread.
                    refrGrid(value);
                }
            }
        }
        public string Signatura { get; set; }
        public string Ticket { get; set; }
        public int BaseEditDoc { get; set; }
        public int BaseHistoryID { get; set; }
        public int DocSendID { get; set; }
        /// <summary>
        /// Reparses FileTransferRegistrXML each call; malformed or null text throws from LoadXml
        /// and is not caught here.
        /// </summary>
        public void DeserializeFile(out TransferRegistrFile fwb)
        {
            XmlDocument TTN_NodeXML = new XmlDocument();
            TTN_NodeXML.LoadXml(this.FileTransferRegistrXML);
            using (XmlReader reader = XmlReader.Create(new StringReader(TTN_NodeXML.InnerXml)))
            {
                XmlSerializer xmlSerializaer = new XmlSerializer(typeof(TransferRegistrFile));
                fwb = (TransferRegistrFile)xmlSerializaer.Deserialize(reader);
            }
        }
        #region Async
        /// <summary>
        /// Looks up a public instance method by name through reflection and runs it on the thread
        /// pool; a wrong name makes GetMethod return null, and the invoke then throws inside the
        /// task.
        /// </summary>
        public async Task AsyncVoid(string s, object[] Parameters = null)
        {
            Type thisType = this.GetType();
            MethodInfo theMethod = thisType.GetMethod(s);
            await Task.Run(() => theMethod.Invoke(this, Parameters));
        }
        /// <summary>
        /// Declared async void, so exceptions from the polling loop do not reach the caller.
        /// </summary>
        public async void ChangeNewStatus(TransferRegistr p)
        {
            object[] dParam = { p };
            await AsyncVoid("AsyncChangeStatus", dParam);
        }
       

        /// <summary>
        /// Loops until status is 3, 4 or 5, blocking its thread for 60 seconds per pass; in demo
        /// mode nothing is checked, so the loop waits until another path sets a final status.
        /// </summary>
        public void AsyncChangeStatus(TransferRegistr p)
        {
            
            while (p.StatusInt != 3 && p.StatusInt != 4 && p.StatusInt != 5)
            {
                if (!CurrentSettings_v2.Egais_Demo)
                {
                    // The first check runs before the second, so one pass can move from 1 through
                    // 2 to 4 or 5 when both tickets are already waiting.
                    CheckStatusFirst(p);
                    CheckStatusSecond(p);
                }
                Thread.Sleep(60000);
            }
            GetTicket -= ChangeNewStatus;
        }

        private void CheckStatusFirst(TransferRegistr p)
        {
            if (p.StatusInt != 1)
                return;
            
            FirstTicketTTN(p);
        }

        private void FirstTicketTTN(TransferRegistr p)
        {
            // Without a signature there is no reply ID to look up, so the method returns and the
            // loop retries a minute later.
            if (string.IsNullOrWhiteSpace(p.Signatura))
                return;

            String[] GetReply; Byte[] TicketBuffer;
            UTMLinks GetAllDocsByReplyIDLinks = new UTMLinks();
            GetReply = GetUTM.GetOutDoc(GetAllDocsByReplyIDLinks.GetAllDocsByReplyID, "", p.Signatura, "");
            // If nothing is found under the bare signature, the search is repeated with the FSRAR
            // ID prefixed, e.g. ID 100 and signature S give "100-S".
            if (GetReply == null || GetReply.Length == 0)
                GetReply = GetUTM.GetOutDoc(GetAllDocsByReplyIDLinks.GetAllDocsByReplyID, "", CurrentSettings_v2.Egais_FsrarID + "-" + p.Signatura, "");

            if (GetReply == null || GetReply.Length == 0)
                return;

            for (int i = 0; i < GetReply.Length; i++)
            {
                Ticket t = GetDataInTTN.GetTicket(GetReply[i].ToString());
                string XML = GetUTM.GetXml(GetReply[i].ToString());
                // Replies whose XML cannot be fetched are skipped and stay in the UTM.
                if (string.IsNullOrWhiteSpace(XML))
                    continue;
                TicketBuffer = System.Text.Encoding.Default.GetBytes(XML);
                // Only tickets with a Result section count here; others are not deleted, so
                // SecondTicketTTN or a later pass can still read them.
                if (t != null && t.Result != null)
                {
                    // With several replies, each processed ticket overwrites the status, so the
                    // last one in the list decides.
                    if (t.Result.Conclusion == ConclusionType.Rejected)
                    {
                        p.StatusInt = 3;
                        p.Status = EnumerationStatusTransferReg.GetDescription((EnumerationStatusTransferReg.StatusActTransferReg)p.StatusInt);
                        AppLogs.MessageLog($"Получен тикет {t.Result.Conclusion} {t.Result.Comments} по ТТН № {p.OperNumber}", ELogStatus.Information);
                    }
                    else
                    {
                        p.StatusInt = 2;
                        p.Status = EnumerationStatusTransferReg.GetDescription((EnumerationStatusTransferReg.StatusActTransferReg)p.StatusInt);
                        AppLogs.MessageLog($"Получен тикет {t.Result.Conclusion} {t.Result.Comments} по ТТН № {p.OperNumber}", ELogStatus.Information);
                    }
                    // A ticket with no Comments is stored with an empty comment.
                    p.Ticket = t.Result.Comments?.ToString() ?? string.Empty;
                    DataBaseEgaisManager.InsertTickets(p.DocSendID, TicketBuffer, p.Ticket);
                    // A reply is removed from the UTM only after its ticket is stored.
                    GetUTM.StartAsyncDeleteUTM(GetReply[i].ToString());
                }
            }
        }

        private void CheckStatusSecond(TransferRegistr p)
        {
            if (p.StatusInt != 2)
                return;

            SecondTicketTTN(p);
        }

        private void SecondTicketTTN(TransferRegistr p)
        {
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
                // Only tickets with an OperationResult section advance status 2: rejection gives 5
                // and anything else gives 4, and both end the polling loop.
                if (t != null && t.OperationResult != null)
                {
                    if (t.OperationResult.OperationResult == ConclusionType.Rejected)
                    {
                        p.StatusInt = 5;
                        p.Status = EnumerationStatusTransferReg.GetDescription((EnumerationStatusTransferReg.StatusActTransferReg)p.StatusInt);
                        AppLogs.MessageLog($"Получен тикет {t.OperationResult.OperationResult} {t.OperationResult.OperationComment} по ТТН № {p.OperNumber}", ELogStatus.Information);
                    }
                    else
                    {
                        p.StatusInt = 4;
                        p.Status = EnumerationStatusTransferReg.GetDescription((EnumerationStatusTransferReg.StatusActTransferReg)p.StatusInt);
                        AppLogs.MessageLog($"Получен тикет {t.OperationResult.OperationResult} {t.OperationResult.OperationComment} по ТТН № {p.OperNumber}", ELogStatus.Information);
                    }
                    p.Ticket = t.OperationResult.OperationComment;
                    // The ticket is recorded under this object's DocSendID with its comment;
                    // unlike the first ticket, a missing comment is passed on as null.
                    DataBaseEgaisManager.InsertTickets(DocSendID, TicketBuffer, t.OperationResult.OperationComment);
                    GetUTM.StartAsyncDeleteUTM(GetReply[i].ToString());
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// XmlType gives the position type the name PositionTransferToShop for the serializer.
    /// </summary>
    [XmlType("PositionTransferToShop")]
    public class TransferRegistrPosition
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string AlkoCode { get; set; }
        public string FormaA { get; set; }
        public string FormaB { get; set; }
        public decimal QuantityReg { get; set; }
        public decimal QuantityRegBase { get; set; }

        public decimal QuantityBase { get; set; }
        public decimal QuantityTransfer { get; set; }
    }

    /// <summary>
    /// Top-level type that DeserializeFile fills from FileTransferRegistrXML; Positions holds the
    /// position entries.
    /// </summary>
    [XmlType("TransferToShop")]
    public class TransferRegistrFile
    {        
        public int Number { get; set; }

        public DateTime Date { get; set; }

        public TeltaRexBindingList<TransferRegistrPosition> Positions { get; set; }
    }
}
