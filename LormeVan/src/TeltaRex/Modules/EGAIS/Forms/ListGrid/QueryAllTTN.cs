/*
 * Holds one row of a grid of unprocessed TTN re-requests and polls the UTM for replies that move
 * the row through numeric statuses. ChangeNewStatus starts AsyncChangeStatus on a thread-pool
 * thread through reflection. That loop looks for a first reply while the status is 1 and for a
 * second reply while it is 2, sleeping a minute between passes until the status reaches 3, 4, 5 or
 * 6. Each reply that is used is logged, stored in the ticket history and then deleted from the
 * UTM. Each change made through StatusInt raises PropertyChanged and ChangeStatus so the grid can
 * refresh.
 */
using LormeVan.BusinesLogic;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    /// <summary>
    /// The checking methods act on the row passed in as p, which need not be this instance.
    /// </summary>
    public class QueryAllTTN : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// This callback has the same signature as ChangeNewStatus. AsyncChangeStatus removes
        /// ChangeNewStatus from it once polling ends, so invoking it afterwards no longer starts
        /// another loop.
        /// </summary>
        public Action<QueryAllTTN> GetTicket;
        public delegate void EgEventArgsHandler(object sender, EgEventArgsOperations e);
        public event EgEventArgsHandler ChangeStatus;
        /// <summary>
        /// Raises ChangeStatus with the new status code. Nothing happens when there is no
        /// subscriber.
        /// </summary>
        public void refrGrid(int statusInt)
        {
                //если подписчик есть
            ChangeStatus?.Invoke(this, new EgEventArgsOperations(statusInt));

        }
        public int OperNumber { get; set; }
        public string FileNotProcessedTTN { get; set; }
        public int BaseEditDoc { get; set; }
        public DateTime Data { get; set; }


        /// <summary>
        /// This is the backing value for StatusInt. It is public, so assigning it directly raises
        /// neither PropertyChanged nor ChangeStatus.
        /// </summary>
        public int statusInt { get; set; }
        /// <summary>
        /// Notifies only on a real change, so assigning the current value again raises nothing. The
        /// polling code assigns StatusInt before Status, so handlers run while Status still holds
        /// the previous description.
        /// </summary>
        public int StatusInt 
        {


            get
            {
                return statusInt;
            }
            set
            {
                if (value != statusInt)
                {

                    statusInt = value;

                    NotifyPropertyChanged();
                    refrGrid(value);
                }

               
            }
        }
        public string Status { get; set; }
        public string Signatura { get; set; }
        public string Ticket1 { get; set; }
        public int BaseHistoryID { get; set; }

        public int DocSendID { get; set; }
        /// <summary>
        /// Finds a public method of this object by name and invokes it on a thread-pool thread with
        /// the given arguments. GetMethod sees only public members, so the named method must be
        /// public. Exceptions from that method appear, wrapped in TargetInvocationException, when
        /// the returned task is awaited.
        /// </summary>
        public async Task AsyncVoid(string s, Object[] Parameters = null)
        {
            Type thisType = this.GetType();
            System.Reflection.MethodInfo theMethod = thisType.GetMethod(s);
            await Task.Run(() => { return theMethod.Invoke(this, Parameters); });
        }
        /// <summary>
        /// This is an async void entry point matching GetTicket. It returns to its caller at the
        /// first await, so the caller never waits for the polling loop.
        /// </summary>
        public async void ChangeNewStatus(QueryAllTTN p)
        {
            await AsyncVoid("AsyncChangeStatus", new object[] { p });
        }


        /// <summary>
        /// Polls until the status is 3, 4, 5 or 6, running the first and second checks twice per
        /// pass. A reply that moves the row from 1 to 2 can therefore be followed by the second
        /// check in the same pass. For example, status 1 becomes 2 when the first check finds an
        /// accepted ticket, then 4 when the second check finds an accepted operation result. In
        /// demo mode no checks run, so the loop only waits for something else to change the status.
        /// </summary>
        public void AsyncChangeStatus(QueryAllTTN p)
        {
            while (p.StatusInt != 3 && p.StatusInt != 4 && p.StatusInt != 5 && p.StatusInt != 6)
            {
                if (!CurrentSettings_v2.Egais_Demo)
                {
                    CheckStatusFirst(p);
                    CheckStatusSecond(p);
                    CheckStatusFirst(p);
                    CheckStatusSecond(p);
                }
                // Blocks the pool thread for one minute, and the loop condition is tested only
                // after this wait. A row that has just finished therefore still waits 60 s before
                // unsubscribing.
                System.Threading.Thread.Sleep(60000);   
            }
            
            GetTicket -= ChangeNewStatus;
        }
        void CheckStatusFirst(QueryAllTTN p)
        {
            // Only rows still waiting for their first reply are checked.
            if (p.StatusInt != 1)
                return;
            
            FirstTicketTTN(p);
            
            
        }
       
        /// <summary>
        /// Searches UTM replies for the first answer to the document identified by Signatura. It
        /// does nothing when Signatura is blank.
        /// </summary>
        private void FirstTicketTTN(QueryAllTTN p)
        {
            
            if (string.IsNullOrWhiteSpace(p.Signatura))
            {
                return;
            }
            UTMLinks UTM = new UTMLinks();
            
            string[] listFilesDocs = GetUTM.GetOutDoc(UTM.GetAllDocsByReplyID, "", p.Signatura); ;
            // Retries with the key prefixed by CurrentSettings_v2.Egais_FsrarID and a hyphen when
            // the first lookup returns null or an empty array.
            if (listFilesDocs == null || listFilesDocs.Length == 0)
            {
                listFilesDocs = GetUTM.GetOutDoc(UTM.GetAllDocsByReplyID, "", CurrentSettings_v2.Egais_FsrarID + "-" + p.Signatura);
            }
            //проверяем наличие ответов
            if (listFilesDocs != null && listFilesDocs.Length != 0)
            {

                //если есть, то переберем входящие документы на предмет тикетов
                for (int i = 0; i < listFilesDocs.Length; i++)
                {
                    // Each reply is parsed as a Ticket and also fetched as raw XML, and a reply
                    // whose XML is blank is skipped entirely. The loop does not stop after a
                    // match, so a later reply can overwrite the status and Ticket1 set by an
                    // earlier one and add another history entry.
                    Ticket ticket = GetDataInTTN.GetTicket(listFilesDocs[i].ToString());

                    string replyNotifyFile = GetUTM.GetXml(listFilesDocs[i].ToString());

                    if (!string.IsNullOrWhiteSpace(replyNotifyFile))
                    {
                        // The raw XML is converted with the system default encoding for storage in
                        // the ticket history.
                        byte[] ArrayFileMessage = Encoding.Default.GetBytes(replyNotifyFile);

                        //поищем среди файлов входящих отбивку и добавим в базу
                        if (ticket != null && ticket.Result != null)
                        {
                            // A rejected ticket sets status 3, which ends polling. Any other
                            // conclusion sets 2, which CheckStatusSecond then handles.
                            if (ticket.Result.Conclusion == ConclusionType.Rejected)
                            {
                                //указываем статус на тикет отправленной ттн, пройдена проверка федерального регистра
                                p.StatusInt = 3;
                                // The status text is the description of the StatusNotProcessed
                                // value with the same number.
                                p.Status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusNotProcessed)p.StatusInt);
                            }
                            else
                            {
                                //указываем статус на тикет отправленной ттн, пройден первый статус )
                                p.StatusInt = 2;
                                p.Status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusNotProcessed)p.StatusInt);
                            }
                            //записываем в лог
                            AppLogs.MessageLog((string.Format(
                                "Получен тикет {0} {1} по перезапросу необработанных ТТН № {2}",
                                ticket.Result.Conclusion,
                                ticket.Result.Comments,
                                p.OperNumber)), ELogStatus.Success);


                            //Добавлем в коллекцию необработанных ТТН
                            p.Ticket1 = ticket.Result.Comments?.ToString() ?? string.Empty;

                            //Добавляем в историю тикет 1
                            DataBaseEgaisManager.InsertTickets(p.DocSendID, ArrayFileMessage, p.Ticket1);

                            //и сразу удалим из банка УТМ
                            GetUTM.StartAsyncDeleteUTM(listFilesDocs[i]);

                        }

                        else if (ticket == null)
                        {
                            // When the reply is not a ticket, it is tried as a NoAnswerTTN act. A
                            // ticket whose Result is null falls through both branches and is
                            // neither stored nor deleted.
                            NoAnswerTTN noAnsAct = GetDataInTTN.GetNoAnswerTTN(listFilesDocs[i].ToString());

                            if (noAnsAct != null && noAnsAct.ttnlist != null)
                            {
                                string NoAnswerActTTn = "";
                                foreach (var item in noAnsAct.ttnlist)
                                {
                                    // Each WbRegID is followed by a newline. A non-null but empty
                                    // list gives an empty string and still sets status 6.
                                    NoAnswerActTTn += item.WbRegID + "\n";
                                }
                                //записываем в лог
                                AppLogs.MessageLog((string.Format(
                                                    "Получен список ТТН  {0} по Акту необработанных ТТН № {1}",
                                                     NoAnswerActTTn,
                                                    p.OperNumber)), ELogStatus.Success);


                                //Добавлем в коллекцию необработанных ТТН
                                p.Ticket1 = NoAnswerActTTn;

                                //Добавляем в историю тикет 1
                                DataBaseEgaisManager.InsertTickets(p.DocSendID, ArrayFileMessage, NoAnswerActTTn);

                                //указываем статус на ТТН из необработанных, пройдена проверка федерального регистра
                                p.StatusInt = 6;
                                p.Status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusNotProcessed)p.StatusInt);
                                //и сразу удалим из банка УТМ
                                GetUTM.StartAsyncDeleteUTM(listFilesDocs[i]);
                            }

                        }
                    }
                }


            }
        }
        void CheckStatusSecond(QueryAllTTN p)
        {
            // Only rows whose first reply was accepted, status 2, are checked here.
            if (p.StatusInt != 2)
                return;

            SecondTicketTTN(p);
        }
        /// <summary>
        /// Uses the same two-key lookup as FirstTicketTTN. Only replies with non-blank XML and a
        /// Ticket carrying OperationResult are used. A rejected operation gives status 5 and any
        /// other result gives 4, and both end polling.
        /// </summary>
        private void SecondTicketTTN(QueryAllTTN p)
        {
            if (string.IsNullOrWhiteSpace(p.Signatura))
            {
                return;
            }
            
                UTMLinks UTM = new UTMLinks();

                string[] listFilesDocs = GetUTM.GetOutDoc(UTM.GetAllDocsByReplyID, "", p.Signatura); ;
                if (listFilesDocs == null || listFilesDocs.Length == 0)
                {
                    listFilesDocs = GetUTM.GetOutDoc(UTM.GetAllDocsByReplyID, "", CurrentSettings_v2.Egais_FsrarID + "-" + p.Signatura);
                }
                //проверяем наличие ответов
                if (listFilesDocs != null && listFilesDocs.Length != 0)
                {

                    //если есть, то переберем входящие документы на предмет тикетов
                    for (int i = 0; i < listFilesDocs.Length; i++)
                    {
                        Ticket ticket = GetDataInTTN.GetTicket(listFilesDocs[i].ToString());


                        string replyNotifyFile = GetUTM.GetXml(listFilesDocs[i].ToString());

                        //поищем среди файлов входящих отбивку и добавим в базу
                        if (!string.IsNullOrWhiteSpace(replyNotifyFile) && ticket != null && ticket.OperationResult != null)
                        {
                            // The raw XML is encoded with the default encoding, as in
                            // FirstTicketTTN, before it is stored.
                            byte[] ArrayFileMessage = Encoding.Default.GetBytes(replyNotifyFile);

                            if (ticket.OperationResult.OperationResult == ConclusionType.Rejected)
                            {
                                //указываем статус на ТТН из необработанных, пройдена проверка федерального регистра
                                p.StatusInt = 5;
                                p.Status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusNotProcessed)p.StatusInt);
                            }
                            else
                            {
                                //указываем статус на ТТН из необработанных, пройдена проверка федерального регистра
                                p.StatusInt = 4;
                                p.Status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusNotProcessed)p.StatusInt);
                            }
                            //записываем в лог
                            AppLogs.MessageLog((string.Format(
                                "Получен тикет {0} {1} по перезапросу необработанных ТТН № {2}",
                                ticket.OperationResult.OperationName, 
                                ticket.OperationResult.OperationComment,
                                OperNumber)), ELogStatus.Success);


                            //Добавлем в коллекцию необработанных ТТН
                            p.Ticket1 = ticket.OperationResult.OperationComment;

                            //Добавляем в историю тикет 2
                            DataBaseEgaisManager.InsertTickets(DocSendID, ArrayFileMessage, ticket.OperationResult.OperationComment);

                            //и сразу удалим из банка УТМ
                            GetUTM.StartAsyncDeleteUTM(listFilesDocs[i]);


                            
                        }
                    }


                }


        }
    }
}
