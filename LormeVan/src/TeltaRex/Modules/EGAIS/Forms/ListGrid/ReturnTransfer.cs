/*
 * Holds one return-transfer row for a grid and runs a chain of background poll loops that ask the
 * UTM service for the replies that move the return through its statuses. Each public async void
 * method starts its blocking Async counterpart on a thread-pool task. Each loop repeats while
 * StatusInt holds a given value, sleeping between polls, and then hands on to the next stage:
 * first ticket, second ticket, registration number, then the consignee's act. Setting StatusInt
 * raises PropertyChanged and ChangeStatus so the grid can refresh. On rejections the marks in the
 * stored waybill XML are set back to Sold, and received replies are saved with InsertTickets.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Threading.Tasks;
using System.Xml;
using System.IO;
using System.Threading;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    /// <summary>
    /// Row model for the return list; it implements INotifyPropertyChanged so that a bound grid
    /// sees changes to StatusInt.
    /// </summary>
    public class ReturnTransfer : INotifyPropertyChanged
    {
        /// <summary>
        /// The stage methods reassign or extend this delegate as the chain advances. The first
        /// stage clears it and adds SecondTicketReturnTransfer, and later stages add GetTTNReg and
        /// GetActReturnTransfer. The act, differences and reject loops remove their own handler on
        /// exit. It is never invoked in this class.
        /// </summary>
        public Action<ReturnTransfer> GetTicket;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name, so StatusInt's
        /// setter raises the event for "StatusInt" without passing a string.
        /// </summary>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // The null-conditional invoke makes this a no-op when nothing is bound.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Handler signature for ChangeStatus, whose arguments carry the new status code in
        /// EgEventArgsOperations.
        /// </summary>
        public delegate void EgEventArgsHandler(object sender, EgEventArgsOperations e);
        public event EgEventArgsHandler ChangeStatus;

        /// <summary>
        /// Raises ChangeStatus with the given code. It is called from the StatusInt setter only
        /// after the value has really changed.
        /// </summary>
        public void refrGrid(int statusInt)
        {
            ChangeStatus?.Invoke(this, new EgEventArgsOperations(statusInt));
        }

        /// <summary>
        /// Operation number used in log messages and, on a consignee rejection, passed to
        /// UpdateOperations.
        /// </summary>
        public int OperNumber { get; set; }
        public int Number { get; set; }
        /// <summary>
        /// Waybill XML text read by DeserializeFile and rewritten after a differences act has
        /// adjusted quantities and marks.
        /// </summary>
        public string FileTTNxml { get; set; }
        public DateTime Data { get; set; }
        public string Identity { get; set; }
        /// <summary>
        /// Registration id; it stays empty until AsyncGetTTNReg fills it, and its emptiness decides
        /// whether the registration or the act stage loops. Acts and tickets are matched against
        /// it.
        /// </summary>
        public string TTNReg { get; set; }
        public int ShipperID { get; set; }
        public string Shipper { get; set; }
        public string ShipperINN { get; set; }
        public string ShipperKPP { get; set; }
        public string ShipperFSRARID { get; set; }
        public string ShipperAddress { get; set; }
        public decimal DocSum { get; set; }
        /// <summary>
        /// Confirmed sum, recomputed from the act's real quantities when a differences act arrives.
        /// </summary>
        public decimal DocSumConfirm { get; set; }
        /// <summary>
        /// Private backing store for StatusInt, read only through the public property.
        /// </summary>
        int statusInt { get; set; }
        /// <summary>
        /// Status code that drives every poll loop below. Assigning the same code again raises no
        /// events, because the setter only acts when the value differs. Status holds the matching
        /// text and is set separately, without notification.
        /// </summary>
        public int StatusInt
        {
            get
            { return statusInt; }
            set
            {
                if (value != statusInt)
                {
                    // Stores first, then notifies, so handlers of both events read the new value.
                    statusInt = value;
                    NotifyPropertyChanged();
                    refrGrid(value);
                }
            }
        }
        /// <summary>
        /// Text description of the current status, taken from EnumerationStatus.GetDescription
        /// alongside each StatusInt change.
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Reply id used to look up answers in UTM. Blank values make the second and act stages
        /// return at once, and make the first and differences loops skip their poll.
        /// </summary>
        public string Signatura { get; set; }

        public string Ticket { get; set; }

        /// <summary>
        /// Id passed to UpdateEditDoc when the registration id or an adjusted waybill is saved.
        /// </summary>
        public int BaseEditDoc { get; set; }
        public int BaseHistoryID { get; set; }

        /// <summary>
        /// Key under which InsertTickets stores every received reply or act.
        /// </summary>
        public int DocSendID { get; set; }

        public int TypeDoc { get; set; }

        /// <summary>
        /// Parses FileTTNxml into a FileWaybillV3_v2. Any exception, such as null or malformed XML
        /// or a schema the serializer cannot map, is logged as information and yields null. Callers
        /// therefore test fwb before walking its positions.
        /// </summary>
        public void DeserializeFile(out FileWaybillV3_v2 fwb)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // LoadXml makes malformed text fail before the serializer is created. The reader
                // is then built over the loaded document's markup.
                xmlDocument.LoadXml(FileTTNxml);
                using (XmlReader reader = XmlReader.Create(new StringReader(xmlDocument.InnerXml)))
                {
                    XmlSerializer fileWaybillSerializer = new XmlSerializer(typeof(FileWaybillV3_v2));
                    fwb = (FileWaybillV3_v2)fileWaybillSerializer.Deserialize(reader);
                }
            }
            catch
            {
                AppLogs.MessageLog("Возможно открываемый документ создан в более ранеей версии ПО. Открытие невозможно", ELogStatus.Information, true);
                // The out parameter must be assigned on every path, so the failure path sets it to
                // null explicitly.
                fwb = null;
                return;
            }
        }

        /// <summary>
        /// Fire-and-forget entry point for the first stage. Being async void, it cannot be awaited,
        /// and the caller cannot catch exceptions from the loop.
        /// </summary>
        public async void FirstTicketReturnTransfer(ReturnTransfer rt)
        {
            await Task.Run(() => AsyncFirstTickectReturnTransfer(rt));
        }
        /// <summary>
        /// First stage. While this instance's status is 1, it polls UTM for replies to Signatura. A
        /// ticket whose Result is Rejected returns the waybill's marks to Sold and sets SendReject;
        /// any other conclusion sets SendAccept. When the status leaves 1, the loop ends and the
        /// second stage is started.
        /// </summary>
        public void AsyncFirstTickectReturnTransfer(ReturnTransfer rt)
        {
            while (StatusInt == 1)
            {
                if (!string.IsNullOrWhiteSpace(Signatura))
                {
                    string[] itemsIn; byte[] mDocument;
                    UTMLinks linkUTM = new UTMLinks();

                    // Replies are looked up first by the bare Signatura. If none come back, the
                    // lookup is repeated with the FSRAR id and Signatura joined by a hyphen; for
                    // example, id X and signature S give "X-S".
                    itemsIn = GetUTM.GetOutDoc(linkUTM.GetAllDocsByReplyID, "", Signatura, "");

                    if (itemsIn == null || itemsIn.Length == 0)
                    {
                        itemsIn = GetUTM.GetOutDoc(linkUTM.GetAllDocsByReplyID, "", CurrentSettings_v2.Egais_FsrarID + "-" + Signatura, "");
                    }

                    if (!(itemsIn == null || itemsIn.Length == 0))
                    {
                        for (int i = 0; i < itemsIn.Length; i++)
                        {
                            // Each item is both parsed as a Ticket and fetched as raw XML. The
                            // parsed ticket decides the status, and the raw text is what gets
                            // stored.
                            Ticket ticket = GetDataInTTN.GetTicket(itemsIn[i].ToString());
                            string Com = GetUTM.GetXml(itemsIn[i].ToString());

                            if (!string.IsNullOrWhiteSpace(Com))
                            {
                                // Only tickets carrying a Result are handled in this stage; a
                                // ticket with only an OperationResult is passed over.
                                if (ticket != null && ticket.Result != null)
                                {
                                    // The raw reply is turned into bytes with Encoding.Default for
                                    // storage with InsertTickets.
                                    mDocument = Encoding.Default.GetBytes(Com);

                                    if (ticket.Result.Conclusion == ConclusionType.Rejected)
                                    {
                                        // _fwbTotal is null when the stored XML cannot be read.
                                        // The marks are then left as they are.
                                        rt.DeserializeFile(out FileWaybillV3_v2 _fwbTotal);
                                        if (_fwbTotal != null)
                                        foreach (Position_v2 _pos in _fwbTotal.Positions)
                                        {
                                            foreach (ReadInfo_v2 _amcList in _pos.AmcList)
                                            {
                                                DataBaseEgaisManager.UpdateEgaisExcise(_amcList.Mark, (int)EnumerationStatus.OperationStatus.Sold);
                                            }
                                        }
                                        // Setting StatusInt raises PropertyChanged and
                                        // ChangeStatus. Once the code is no longer 1, the while
                                        // condition ends the loop after the current pause.
                                        StatusInt = (int)EnumerationStatus.StatusReturn.SendReject;
                                        Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.SendReject);
                                    }
                                    else
                                    {
                                        StatusInt = (int)EnumerationStatus.StatusReturn.SendAccept;
                                        Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.SendAccept);
                                    }

                                    // Logs the ticket's conclusion and comments together with
                                    // OperNumber.
                                    AppLogs.MessageLog(string.Format("Получен тикет {0} {1} по Возврату № {2}", ticket.Result.Conclusion.ToString(), ticket.Result.Comments, OperNumber), ELogStatus.Information, false);

                                    // Comments may be null; the ?? turns that into an empty string
                                    // before it is shown and stored.
                                    rt.Ticket = ticket.Result.Comments?.ToString() ?? string.Empty;
                                    // The raw reply is saved under DocSendID, and then the item is
                                    // passed to StartAsyncDeleteUTM by its id.
                                    DataBaseEgaisManager.InsertTickets(DocSendID, mDocument, rt.Ticket);
                                    GetUTM.StartAsyncDeleteUTM(itemsIn[i].ToString());

                                }
                            }
                        }
                    }

                    // Pauses one minute (60000 ms) between polls.
                    Thread.Sleep(60000);
                }
            }

            // Drops every handler on rt.GetTicket, leaves SecondTicketReturnTransfer as its only
            // handler, and then starts that stage directly.
            rt.GetTicket = null;
            rt.GetTicket += SecondTicketReturnTransfer;
            SecondTicketReturnTransfer(rt);
        }
        public async void SecondTicketReturnTransfer(ReturnTransfer rt)
        {
            await Task.Run(() => AsyncSecondTicketReturnTransfer(rt));
        }
        /// <summary>
        /// Second stage. While the status is 2, it polls replies to rt.Signatura and reads the
        /// ticket's OperationResult instead of Result. Rejected sets UTMReject and returns marks to
        /// Sold, and anything else sets UTMAccept. If the status is not 2 on entry, the loop is
        /// skipped and the registration stage starts at once.
        /// </summary>
        public void AsyncSecondTicketReturnTransfer(ReturnTransfer rt)
        {
            while (StatusInt == 2)
            {
                // A blank signature ends the method here, so the registration and act stages are
                // not started from this path.
                if (string.IsNullOrWhiteSpace(rt.Signatura))
                {
                    return;
                }

                string[] itemsIn; byte[] mDocument;
                UTMLinks linkUTM = new UTMLinks();
                // Same two-step lookup as the first stage: bare signature, then the FSRAR-prefixed
                // form.
                itemsIn = GetUTM.GetOutDoc(linkUTM.GetAllDocsByReplyID, "", rt.Signatura, "");

                if (itemsIn == null || itemsIn.Length == 0)
                {
                    itemsIn = GetUTM.GetOutDoc(linkUTM.GetAllDocsByReplyID, "", CurrentSettings_v2.Egais_FsrarID + "-" + rt.Signatura, "");
                }

                if (!(itemsIn == null || itemsIn.Length == 0))
                {
                    for (int i = 0; i < itemsIn.Length; i++)
                    {
                        Ticket ticket = GetDataInTTN.GetTicket(itemsIn[i].ToString());
                        string Com = GetUTM.GetXml(itemsIn[i].ToString());
                        if (!string.IsNullOrWhiteSpace(Com))
                        {
                            // Only tickets with an OperationResult count here; a reply with just a
                            // Result is ignored in this stage.
                            if (ticket != null && ticket.OperationResult != null)
                            {
                                mDocument = Encoding.Default.GetBytes(Com);

                                if (ticket.OperationResult.OperationResult == ConclusionType.Rejected)
                                {
                                    rt.DeserializeFile(out FileWaybillV3_v2 _fwbTotal);
                                    if (_fwbTotal != null)
                                    foreach (Position_v2 _pos in _fwbTotal.Positions)
                                    {
                                        foreach (ReadInfo_v2 _amcList in _pos.AmcList)
                                        {
                                            DataBaseEgaisManager.UpdateEgaisExcise(_amcList.Mark, (int)EnumerationStatus.OperationStatus.Sold);
                                        }
                                    }

                                    rt.StatusInt = (int)EnumerationStatus.StatusReturn.UTMReject;
                                    rt.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.UTMReject);
                                }
                                else
                                {
                                    rt.StatusInt = (int)EnumerationStatus.StatusReturn.UTMAccept;
                                    rt.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.UTMAccept);
                                }
                                // Logs the operation name and comment together with OperNumber.
                                AppLogs.MessageLog(string.Format("Получен тикет {0} {1} по Списанию/постановке на регистр № {2}", ticket.OperationResult.OperationName, ticket.OperationResult.OperationComment, OperNumber), ELogStatus.Information, false);

                                // The ticket text stored on the row is the operation comment,
                                // which is also what InsertTickets saves with the raw reply.
                                rt.Ticket = ticket.OperationResult.OperationComment;
                                DataBaseEgaisManager.InsertTickets(DocSendID, mDocument, ticket.OperationResult.OperationComment);
                                GetUTM.StartAsyncDeleteUTM(itemsIn[i].ToString());

                            }
                        }
                    }
                }

                Thread.Sleep(60000);
            }

            // Adds GetTTNReg to rt.GetTicket without clearing it, so the delegate now holds both
            // the second-stage and registration handlers.
            rt.GetTicket += GetTTNReg;
            GetTTNReg(rt);

        }
        /// <summary>
        /// Fire-and-forget entry point for the registration stage.
        /// </summary>
        public async void GetTTNReg(ReturnTransfer rt)
        {
            await Task.Run(() => AsyncGetTTNReg(rt));
        }
        /// <summary>
        /// Third stage. While the status is 4 and no registration id is known, it asks UTM for one
        /// FORM2REGINFO reply to rt.Signatura and takes its WBRegId as TTNReg. Once TTNReg is set,
        /// this loop's condition fails, which is exactly what the act stage's loop needs alongside
        /// status 4.
        /// </summary>
        public void AsyncGetTTNReg(ReturnTransfer rt)
        {
            while (rt.StatusInt == 4 && string.IsNullOrWhiteSpace(rt.TTNReg))
            {
                if (string.IsNullOrWhiteSpace(TTNReg))
                {
                    string item;
                    UTMLinks linkUTM = new UTMLinks();
                    // GetOneOutDoc filters by both document type and reply id and returns a single
                    // item, unlike the list lookups used elsewhere.
                    item = GetUTM.GetOneOutDoc(linkUTM.GetAllDocsByTypeReplyID, EgaisDocsTypes.FORM2REGINFO.ToString(), rt.Signatura, "");
                    if (string.IsNullOrWhiteSpace(item))
                    {
                        continue;
                    }
                    FileForm2RegInfo form2reginfo = GetDataInTTN.GetFileForm2RegInfo(item);
                    // A reply that does not parse leaves TTNReg empty, so the next pass tries
                    // again after the sleep.
                    if (form2reginfo != null)
                    {
                        rt.TTNReg = form2reginfo.WBRegId;
                        // Saves the registration id for BaseEditDoc and logs the return number
                        // with its new id.
                        DataBaseEgaisManager.UpdateEditDoc(rt.BaseEditDoc, rt.TTNReg);
                        AppLogs.MessageLog("Возврату номер " + rt.Number.ToString() + " присвоен ЕГАИС номер " + rt.TTNReg, ELogStatus.Information, false);
                    }
                }
                Thread.Sleep(60000);
            }

            // Registers and starts the act stage once the registration loop has ended.
            rt.GetTicket += GetActReturnTransfer;
            GetActReturnTransfer(rt);
        }

        public async void GetActReturnTransfer(ReturnTransfer rt)
        {
            await Task.Run(() => AsyncGetActReturnTransfer(rt));
        }
        /// <summary>
        /// Fourth stage. Every five minutes, while the status is 4 and TTNReg is set, it lists
        /// WaybillAct_v4 documents and keeps only acts whose header WBRegId equals TTNReg.
        /// Accepted, Rejected and Differences each set their own status, which ends the loop, and
        /// on exit the method removes itself from rt.GetTicket.
        /// </summary>
        public void AsyncGetActReturnTransfer(ReturnTransfer rt)
        {
            while (rt.StatusInt == 4 && !string.IsNullOrWhiteSpace(rt.TTNReg))
            {
                if (string.IsNullOrWhiteSpace(rt.Signatura))
                {
                    return;
                }

                UTMLinks linkUTM = new UTMLinks();
                // This lookup is by document type only, not by reply id, so acts for other
                // waybills also come back and are filtered by registration id below.
                string[] itemsIn = GetUTM.GetOutDoc(linkUTM.GetAllDocsByType, EgaisDocsTypes.WaybillAct_v4.ToString(), "", "");
                byte[] mDocument;

                if (!(itemsIn == null || itemsIn.Length == 0))
                {
                    for (int i = 0; i < itemsIn.Length; i++)
                    {
                        WayBillActType_v4 Act = GetDataInTTN.GetActWaybill_v4(itemsIn[i]);
                        if (Act == null)
                        {
                            // An act that cannot be parsed is skipped.
                            continue;
                        }
                        // Acts for other registration ids are left untouched in UTM for whichever
                        // document they belong to.
                        if (rt.TTNReg == Act.Header.WBRegId)
                        {
                            string Com = GetUTM.GetXml(itemsIn[i].ToString());
                            if (!string.IsNullOrWhiteSpace(Com))
                            {
                                mDocument = Encoding.Default.GetBytes(Com);

                                if (Act.Header.IsAccept == AcceptType3.Accepted)
                                {
                                    rt.StatusInt = (int)EnumerationStatus.StatusReturn.ConsigneAccept;
                                    rt.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.ConsigneAccept);
                                    // The ticket text joins the acceptance value, a fixed act
                                    // label and the act number.
                                    rt.Ticket = Act.Header.IsAccept.ToString() + ", Акт № " + Act.Header.ACTNUMBER;

                                    AppLogs.MessageLog(string.Format("Возврат № {0} Подтвержден.Акт № {1}", rt.OperNumber, Act.Header.ACTNUMBER), ELogStatus.Information, false);

                                    // Положить Акт в базу
                                    DataBaseEgaisManager.InsertTickets(rt.DocSendID, mDocument, Act.Header.IsAccept.ToString() + ", Акт № " + Act.Header.ACTNUMBER.ToString());
                                    GetUTM.StartAsyncDeleteUTM(itemsIn[i].ToString());
                                }
                                else if (Act.Header.IsAccept == AcceptType3.Rejected)
                                {
                                    // On rejection every mark in the stored waybill goes back to
                                    // Sold. If the stored XML cannot be read, _fwbTotal is null
                                    // and the marks are left as they are.
                                    rt.DeserializeFile(out FileWaybillV3_v2 _fwbTotal);
                                    if (_fwbTotal != null)
                                    foreach (Position_v2 _pos in _fwbTotal.Positions)
                                    {
                                        foreach (ReadInfo_v2 _amcList in _pos.AmcList)
                                        {
                                            DataBaseEgaisManager.UpdateEgaisExcise(_amcList.Mark, (int)EnumerationStatus.OperationStatus.Sold);
                                        }
                                    }
                                    rt.StatusInt = (int)EnumerationStatus.StatusReturn.ConsigneReject;
                                    rt.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.ConsigneReject);
                                    AppLogs.MessageLog(string.Format("Возврат № {0} Отказан получателем.Акт № {1}", OperNumber, Act.Header.ACTNUMBER), ELogStatus.Information, false);

                                    // Положить Акт в базу
                                    DataBaseEgaisManager.InsertTickets(rt.DocSendID, mDocument, Act.Header.IsAccept.ToString() + ", Акт № " + Act.Header.ACTNUMBER.ToString());
                                    GetUTM.StartAsyncDeleteUTM(itemsIn[i].ToString());
                                    // Besides storing the act and deleting it from UTM, a
                                    // rejection also updates the operation record for OperNumber
                                    // through UpdateOperations.
                                    DataBaseEgaisManager.UpdateOperations(0, 39, rt.OperNumber, CurrentSettings_v2.Egais_ObjectID);

                                }
                                else if (Act.Header.IsAccept == AcceptType3.Differences)
                                {
                                    rt.StatusInt = (int)EnumerationStatus.StatusReturn.ConsigneDifference;
                                    rt.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.ConsigneDifference);
                                    Ticket = Act.Header.IsAccept.ToString() + ", Акт № " + Act.Header.ACTNUMBER;
                                    AppLogs.MessageLog(string.Format("По возврат № {0} получен акт расхождения № {1}", OperNumber, Act.Header.ACTNUMBER), ELogStatus.Information, false);

                                   // Положить Акт в базу
                                   DataBaseEgaisManager.InsertTickets(rt.DocSendID, mDocument, Act.Header.IsAccept.ToString() + ", Акт № " + Act.Header.ACTNUMBER.ToString());

                                    // A differences act is applied to a fresh parse of the stored
                                    // waybill. If that parse fails, the act has already been
                                    // stored and the status changed, but the waybill is left as it
                                    // was.
                                    this.DeserializeFile(out FileWaybillV3_v2 _fwbTotal);
                                    if (_fwbTotal == null)
                                    {
                                        continue;
                                    }

                                    // Positions are matched by Identity. Each match takes the
                                    // act's RealQuantity as PurshaseQuantity, and every mark
                                    // listed in the act is removed from the position's MarkCodes
                                    // and AmcList and set back to Sold.
                                    foreach (PositionType17 PT7 in Act.Content)
                                    {
                                        Position_v2 idPos = _fwbTotal.Positions.Where(x => x.Identity == PT7.Identity).FirstOrDefault();
                                        if (!(idPos == null))
                                        {
                                            idPos.PurshaseQuantity = PT7.RealQuantity;
                                            if (!(PT7.MarkInfo == null))
                                            {

                                                foreach (string mark in PT7.MarkInfo.Items)
                                                {
                                                    string Excise = mark;
                                                    idPos.MarkCodes.Remove(Excise);
                                                    idPos.AmcList.Remove(idPos.AmcList.FirstOrDefault(x => x.Mark == Excise));
                                                    DataBaseEgaisManager.UpdateEgaisExcise(Excise, (int)EnumerationStatus.OperationStatus.Sold);
                                                }

                                            }
                                        }
                                    }

                                    // The confirmed sum is recomputed over all positions, matched
                                    // or not, as PurshaseQuantity × PriceIn; for example,
                                    // positions 2 × 100 and 3 × 50 give 350.
                                    rt.DocSumConfirm = _fwbTotal.Positions.Select(X => X.PurshaseQuantity * X.PriceIn).Sum();

                                    // The edited waybill is serialized into a MemoryStream,
                                    // rewound to position 0, and read back as UTF-8 text, which
                                    // becomes the new FileTTNxml.
                                    XmlSerializer serializer = new XmlSerializer(typeof(FileWaybillV3_v2));
                                    string file;

                                    using (MemoryStream fs = new MemoryStream())
                                    {
                                        serializer.Serialize(fs, _fwbTotal);
                                        fs.Position = 0;
                                        file = new StreamReader(fs, Encoding.UTF8).ReadToEnd();
                                    }

                                    rt.FileTTNxml = file;
                                    byte[] fil = Encoding.Default.GetBytes(rt.FileTTNxml);

                                    // Saves the new sum and XML bytes for BaseEditDoc with the
                                    // current time.
                                    DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, "", rt.BaseEditDoc, rt.DocSumConfirm, fil, 0);


                                }
                            }

                        }
                    }
                }

                // Pauses five minutes (300000 ms) between act polls.
                Thread.Sleep(300000);
            }

            rt.GetTicket -= GetActReturnTransfer;
        }
        /// <summary>
        /// Fire-and-forget entry point for the differences follow-up; nothing in this class calls
        /// it.
        /// </summary>
        public async void GetTicketReturnTransferDifferences(ReturnTransfer rt)
        {
            await Task.Run(() => AsyncGetTicketReturnTransferDifferences(rt));
        }
        /// <summary>
        /// Differences follow-up, looping while the status is 11 or 12. For 11, any ticket with a
        /// Result among the replies to Signatura sets DiffernceAccept, whatever its conclusion. For
        /// 12, WayBillTicket documents are listed by type, and only a Rejected one whose WBRegId
        /// equals TTNReg sets DifferenceReject and returns the waybill's marks to Sold.
        /// </summary>
        public void AsyncGetTicketReturnTransferDifferences(ReturnTransfer rt)
        {
            while (rt.StatusInt == 11 || rt.StatusInt == 12)
            {
                if (!string.IsNullOrWhiteSpace(rt.Signatura))
                {
                    string[] itemsIn; byte[] mDocument;
                    UTMLinks linkUTM = new UTMLinks();

                    // The status is read again on each pass, so a change from 11 to 12 switches
                    // branches on the next poll.
                    switch (rt.StatusInt)
                    {
                        case 11:
                            itemsIn = GetUTM.GetOutDoc(linkUTM.GetAllDocsByReplyID, "", Signatura, "");

                            if (!(itemsIn == null || itemsIn.Length == 0))
                            {

                                for (int i = 0; i < itemsIn.Length; i++)
                                {

                                    Ticket ticket = GetDataInTTN.GetTicket(itemsIn[i].ToString());
                                    string Com = GetUTM.GetXml(itemsIn[i].ToString());

                                    if (!string.IsNullOrWhiteSpace(Com))
                                    {
                                        if (ticket != null && ticket.Result != null)
                                        {
                                            mDocument = Encoding.Default.GetBytes(Com);
                                            rt.StatusInt = (int)EnumerationStatus.StatusReturn.DiffernceAccept;
                                            rt.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.DiffernceAccept);

                                            AppLogs.MessageLog(string.Format("Получен тикет {0} {1} по возврату/перемещению № {2}", ticket.Result.Conclusion, ticket.Result.Comments, rt.Number), ELogStatus.Information, false);

                                            rt.Ticket = ticket.Result.Comments;

                                            DataBaseEgaisManager.InsertTickets(rt.DocSendID, mDocument, ticket.Result.Comments);
                                            GetUTM.StartAsyncDeleteUTM(itemsIn[i].ToString());
                                        }
                                    }
                                }
                            }
                            break;
                        case 12:
                            // Listed by type only, so tickets for other waybills are returned too
                            // and are filtered by TTNReg below.
                            itemsIn = GetUTM.GetOutDoc(linkUTM.GetAllDocsByType, EgaisDocsTypes.WayBillTicket.ToString(), "", "");

                            if (!(itemsIn == null || itemsIn.Length == 0))
                            {
                                for (int i = 0; i < itemsIn.Length; i++)
                                {

                                    ConfirmTicketType confirmTicketType = GetDataInTTN.GetWaybillTicket(itemsIn[i].ToString());
                                    string Com = GetUTM.GetXml(itemsIn[i].ToString());
                                    if (!string.IsNullOrWhiteSpace(Com))
                                    {
                                        if (confirmTicketType != null)
                                        {
                                            if (confirmTicketType.Header.IsConfirm == ConclusionType1.Rejected)
                                            {
                                                if (confirmTicketType.Header.WBRegId == rt.TTNReg)
                                                {
                                                    mDocument = Encoding.Default.GetBytes(Com);
                                                    rt.StatusInt = (int)EnumerationStatus.StatusReturn.DifferenceReject;
                                                    rt.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.DifferenceReject);

                                                    AppLogs.MessageLog(string.Format("Получен тикет {0} по возврату № {1}", confirmTicketType.Header.IsConfirm, rt.Number), ELogStatus.Information, false);

                                                    Ticket = confirmTicketType.Header.IsConfirm.ToString();

                                                    DataBaseEgaisManager.InsertTickets(DocSendID, mDocument, confirmTicketType.Header.IsConfirm.ToString());

                                                    GetUTM.StartAsyncDeleteUTM(itemsIn[i].ToString());
                                                    rt.DeserializeFile(out FileWaybillV3_v2 _fwbTotal);
                                                    foreach (Position_v2 _pos in _fwbTotal.Positions)
                                                    {
                                                        foreach (ReadInfo_v2 _amcList in _pos.AmcList)
                                                        {
                                                            DataBaseEgaisManager.UpdateEgaisExcise(_amcList.Mark, (int)EnumerationStatus.OperationStatus.Sold);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            break;
                    }
                    // The one-minute sleep sits inside the signature check, as in the first stage.
                    Thread.Sleep(60000);
                }
            }
            // Removes this method from rt.GetTicket once the status leaves 11 and 12.
            rt.GetTicket -= GetTicketReturnTransferDifferences;
        }
        /// <summary>
        /// Fire-and-forget entry point for the reject follow-up; nothing in this class calls it.
        /// </summary>
        public async void GetTicketReturnTransferReject(ReturnTransfer rt)
        {
            await Task.Run(() => AsyncGetTicketReturnTransferReject(rt));
        }
        /// <summary>
        /// Reject follow-up, looping while the status is 15 and polling replies to rt.Signatura in
        /// its bare and then FSRAR-prefixed form. An OperationResult ticket for TTNReg sets
        /// UnConfirm and returns marks to Sold when Accepted; any other result sets
        /// UnConfirmRejectSupplier. A ticket with only a Result counts only when Rejected, which
        /// sets UnConfirmRejectEGAIS.
        /// </summary>
        public void AsyncGetTicketReturnTransferReject(ReturnTransfer rt)
        {
            while (rt.StatusInt == 15)
            {
                // Logs the signature on every pass.
                AppLogs.MessageLog("sign " + rt.Signatura, ELogStatus.Information, false);

                string[] itemsIn; byte[] mDocument;
                UTMLinks linkUTM = new UTMLinks();
                itemsIn = itemsIn = GetUTM.GetOutDoc(linkUTM.GetAllDocsByReplyID, "", rt.Signatura, "");

                if (itemsIn == null || itemsIn.Length == 0)
                {
                    itemsIn = GetUTM.GetOutDoc(linkUTM.GetAllDocsByReplyID, "", CurrentSettings_v2.Egais_FsrarID + "-" + rt.Signatura, "");
                }

                if (!(itemsIn == null || itemsIn.Length == 0))
                {
                    for (int i = 0; i < itemsIn.Length; i++)
                    {

                        Ticket ticket = GetDataInTTN.GetTicket(itemsIn[i].ToString());
                        if (ticket != null)
                        {
                            string Com = GetUTM.GetXml(itemsIn[i].ToString());
                            if (!string.IsNullOrWhiteSpace(Com))
                            {
                                if (ticket != null && ticket.OperationResult != null)
                                {
                                    // Only OperationResult tickets are matched on RegId; the
                                    // Result branch below takes any Rejected reply to the
                                    // signature.
                                    if (ticket.RegId == rt.TTNReg)
                                    {
                                        mDocument = Encoding.Default.GetBytes(Com);
                                        // The signature plus a marker suffix ("1", "11", "12",
                                        // "21") records in the log which branch ran.
                                        AppLogs.MessageLog(rt.Signatura + "1", ELogStatus.Information, false);
                                        if (ticket.OperationResult.OperationResult == ConclusionType.Accepted)
                                        {
                                            AppLogs.MessageLog(rt.Signatura + "11", ELogStatus.Information, false);
                                            rt.StatusInt = (int)EnumerationStatus.StatusReturn.UnConfirm;
                                            rt.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.UnConfirm);
                                            AppLogs.MessageLog(string.Format("Получен тикет {0} по возврату № {1}", ticket.OperationResult.OperationResult, rt.Number), ELogStatus.Information, false);

                                            Ticket = ticket.OperationResult.OperationResult.ToString();

                                            DataBaseEgaisManager.InsertTickets(DocSendID, mDocument, ticket.OperationResult.OperationResult.ToString());

                                            GetUTM.StartAsyncDeleteUTM(itemsIn[i].ToString());
                                            rt.DeserializeFile(out FileWaybillV3_v2 _fwbTotal);
                                            if (_fwbTotal != null)
                                            foreach (Position_v2 _pos in _fwbTotal.Positions)
                                            {
                                                foreach (ReadInfo_v2 _amcList in _pos.AmcList)
                                                {
                                                    DataBaseEgaisManager.UpdateEgaisExcise(_amcList.Mark, (int)EnumerationStatus.OperationStatus.Sold);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            AppLogs.MessageLog(rt.Signatura + "12", ELogStatus.Information, false);
                                            rt.StatusInt = (int)EnumerationStatus.StatusReturn.UnConfirmRejectSupplier;
                                            rt.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.UnConfirmRejectSupplier);
                                            AppLogs.MessageLog(string.Format("Получен тикет {0} по возврату № {1}", ticket.OperationResult.OperationResult, rt.Number), ELogStatus.Information, false);

                                            Ticket = ticket.OperationResult.OperationResult.ToString();

                                            DataBaseEgaisManager.InsertTickets(DocSendID, mDocument, ticket.OperationResult.OperationResult.ToString());

                                            GetUTM.StartAsyncDeleteUTM(itemsIn[i].ToString());
                                        }
                                    }
                                }
                                else if (ticket != null && ticket.Result != null)
                                {
                                    AppLogs.MessageLog(rt.Signatura + "21", ELogStatus.Information, false);
                                    if (ticket.Result.Conclusion == ConclusionType.Rejected)
                                    {
                                        mDocument = Encoding.Default.GetBytes(Com);
                                        rt.StatusInt = (int)EnumerationStatus.StatusReturn.UnConfirmRejectEGAIS;
                                        rt.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.UnConfirmRejectEGAIS);
                                        AppLogs.MessageLog(string.Format("Получен тикет {0} по возврату № {1}", ticket.Result.Comments, rt.Number), ELogStatus.Information, false);

                                        Ticket = ticket.Result.Comments;

                                        DataBaseEgaisManager.InsertTickets(DocSendID, mDocument, ticket.Result.Comments);

                                        GetUTM.StartAsyncDeleteUTM(itemsIn[i].ToString());

                                    }
                                }
                            }
                        }

                    }
                }

                // Pauses one minute between polls.
                Thread.Sleep(60000);
            }
            // Removes this method from rt.GetTicket once the status is no longer 15.
            rt.GetTicket -= GetTicketReturnTransferReject;
        }



    }
}
