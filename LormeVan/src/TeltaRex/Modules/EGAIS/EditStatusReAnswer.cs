/*
 * Drives a list of ReAnswerTTN items through a resend cycle on a background thread, one item at a
 * time. The lowest OperNumber waiting at status 0 is moved to 1. It is then sent to the UTM as a
 * QueryResendDoc request, once about ten minutes have passed since the last send, and moves to 2
 * when the reply carries a url. It moves to 3 or 4 when getReportUtm finds a Rejected or Accepted
 * ticket. Each phase polls the shared list every 20 seconds, and the whole cycle repeats until no
 * item is below status 3.
 */
using LormeVan.BusinesLogic;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class EditStatusReAnswer
    {        
        public void UploadSendReanswerTTNAsync(LormeVan.BusinesLogic.TeltaRexBindingList<ReAnswerTTN> reAnswerTTNs)
        {
            Action<TeltaRexBindingList<ReAnswerTTN>> uploadChannel1 = new Action<TeltaRexBindingList<ReAnswerTTN>>(SendReanswerTTN);
            // BeginInvoke runs SendReanswerTTN on a thread-pool thread and returns at once; no
            // completion or result is collected here.
            uploadChannel1.BeginInvoke(reAnswerTTNs, null, null);
        }

        /// <summary>
        /// Blocks until every item reaches status 3 or 4, sleeping 20 seconds between checks; an
        /// item left at 2 without a conclusive ticket keeps it looping.
        /// </summary>
        public void SendReanswerTTN(LormeVan.BusinesLogic.TeltaRexBindingList<ReAnswerTTN> reAnswerTTNs)
        {
            do
            {
                Thread.Sleep(20000);

                #region Цикл переводит статусы 0 в 1
                do
                {
                    // Promotion happens only when nothing is at 1, so this phase never adds a
                    // second item to the send stage.
                    if (reAnswerTTNs.Where(x => x.StatusInt == 1).Count() == 0)
                    {
                        if (reAnswerTTNs.Where(x => x.StatusInt == 0).Count() > 0)
                        {
                            // Takes the smallest OperNumber still at 0 (e.g. 7 from items 7, 9 and
                            // 12), then looks the item up by that number alone.
                            int opern = (from x in reAnswerTTNs where x.StatusInt == 0 select x.OperNumber).Min();
                            var countNotProcessedTTN = reAnswerTTNs.Where(x => x.OperNumber == opern).FirstOrDefault();
                            countNotProcessedTTN.StatusInt = 1;
                        }
                    }

                    // After one promotion an item is at 1, so the loop ends after this sleep; with
                    // nothing at 0 it also ends after one pass.
                    Thread.Sleep(20000);
                }
                while (reAnswerTTNs.Where(x => x.StatusInt == 0).Count() > 0 && reAnswerTTNs.Where(x => x.StatusInt == 1).Count() == 0);
                #endregion

                #region Цикл Переводит статусы 1 в 2
                do
                {
                    if (reAnswerTTNs.Where(x => x.StatusInt == 1).Count() > 0)
                    {
                        // The highest OperNumber already past status 1 is taken as the most recent
                        // send; it stays 0 when nothing has been sent yet.
                        int maxOperNumber = 0;
                        if (reAnswerTTNs.Where(x => x.StatusInt > 1).Count() > 0)
                        {
                            maxOperNumber = (from x in reAnswerTTNs where x.StatusInt > 1 select x.OperNumber).Max();
                        }
                        DateTime maxDateTime = DateTime.Now;
                        // With no earlier send, the reference time is set 11 minutes ahead, so the
                        // gap is about 11 minutes and the first request goes out at once.
                        if (maxOperNumber != 0)
                        {
                            var ReAnswNumLastNotProc = reAnswerTTNs.Where(x => x.OperNumber == maxOperNumber).FirstOrDefault();
                            maxDateTime = ReAnswNumLastNotProc.SendDate;
                        }
                        else maxDateTime = maxDateTime.AddMinutes(11);


                        int opern = (from x in reAnswerTTNs where x.StatusInt == 1 select x.OperNumber).Min();
                        var ReAnswNumFirstNotProc = reAnswerTTNs.Where(x => x.OperNumber == opern).FirstOrDefault();
                        TimeSpan r = maxDateTime - DateTime.Now;
                        double minutes = r.TotalMinutes;
                        double seconds = r.TotalSeconds;
                        // Sends only when the reference time is at least 10 minutes away in either
                        // direction: a SendDate 4 minutes ago gives -4 and the item waits, while
                        // 12 minutes ago gives -12 and it is sent.
                        if (minutes >= 10 || minutes <= -10)
                        {
                            // The request text is rebuilt on every attempt and kept in FileGetTTN
                            // for both the UTM call and the database update.
                            ReAnswNumFirstNotProc.FileGetTTN = GetNotProcessedTTN.SendReAnswerTTN(CurrentSettings_v2.Egais_FsrarID, ReAnswNumFirstNotProc.TTNRegID);
                            string doctype = "QueryResendDoc";
                            if (ReAnswNumFirstNotProc.StatusInt == 1)
                            {
                                A r1 = null;
                                try
                                {
                                    XmlDocument xmlDoc = new XmlDocument();
                                    xmlDoc.LoadXml(UTM.GetRequestDoc(doctype, doctype + ".xml", ReAnswNumFirstNotProc.FileGetTTN, CurrentSettings_v2.Egais_UTM));

                                    XmlSerializer formatter = new XmlSerializer(typeof(A));
                                    using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlDoc.InnerXml)))
                                    {
                                        r1 = (A)formatter.Deserialize(reader);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A reply that does not load or deserialize (empty when the module
                                    // does not answer) is logged and counts as one without a url.
                                    AppLogs.MessageLog(ex, "Перезапрос ТТН № " + ReAnswNumFirstNotProc.OperNumber, ELogStatus.Warning, false, true);
                                }
                                // Only a reply with a non-empty first url counts as sent;
                                // otherwise the item stays at 1 and is tried again on a later
                                // pass.
                                if (r1 != null && r1.url != null && r1.url.Count > 0 && !String.IsNullOrEmpty(r1.url[0].Text))
                                {
                                    // The url text becomes the Signatura that getReportUtm uses to
                                    // find tickets, and the SendDate set below is what the
                                    // ten-minute check reads for the next item.
                                    ReAnswNumFirstNotProc.Signatura = r1.url[0].Text;
                                    ReAnswNumFirstNotProc.DocSendID = DataBaseEgaisManager.InsertSendUTM(ReAnswNumFirstNotProc.BaseEditDoc, (int)EnumInfoTypeDocs.InfoTypeDocs.GetNotProcessed, ReAnswNumFirstNotProc.FileGetTTN, ReAnswNumFirstNotProc.Signatura, CurrentSettings_v2.Egais_ObjectID);
                                    ReAnswNumFirstNotProc.SendDate = DateTime.Now;
                                    // Converted with Encoding.Default, the same conversion
                                    // getReportUtm applies to ticket replies.
                                    byte[] FileWbReply = System.Text.Encoding.Default.GetBytes(ReAnswNumFirstNotProc.FileGetTTN);
                                    DataBaseEgaisManager.UpdateEditDoc(ReAnswNumFirstNotProc.SendDate, "", ReAnswNumFirstNotProc.BaseEditDoc, 0, FileWbReply, 0);
                                    ReAnswNumFirstNotProc.StatusInt = 2;
                                }
                            }
                        }
                        else
                        {
                            // Shows the remaining wait; Convert.ToInt32 rounds, so minutes = -3.6
                            // shows 10 - 4 = 6.
                            ReAnswNumFirstNotProc.Status = "В ожидании отправки. Осталось примерно " + (10 - Convert.ToInt32(Math.Abs(minutes))).ToString() + " минут";
                            ReAnswNumFirstNotProc.refrGrid(ReAnswNumFirstNotProc.statusInt);
                        }
                    }
                    Thread.Sleep(20000);
                }
                while (reAnswerTTNs.Where(x => x.StatusInt == 1).Count() > 0);
                #endregion

                #region Цикл Переводит статусы 2 в 3
                do
                {
                    // Handles only the first item at 2 on each pass; other items at 2 wait until
                    // it reaches 3 or 4.
                    if (reAnswerTTNs.Where(x => x.StatusInt == 2).Count() > 0)
                    {
                        var Reply = reAnswerTTNs.Where(x => x.StatusInt == 2).First();
                        getReportUtm(Reply);
                    }
                    Thread.Sleep(20000);
                }
                while (reAnswerTTNs.Where(x => x.StatusInt == 2).Count() > 0);
                #endregion
            }
            while (reAnswerTTNs.Where(x => x.StatusInt < 3).Count() > 0);
        }

        /// <summary>
        /// Looks up UTM documents for the item's reply id and handles the first one whose XML text
        /// is not blank. Returns true once such a document is found, and false when none is found
        /// or an exception is logged. The status changes only when that document yields a ticket
        /// with a Result.
        /// </summary>
        private bool getReportUtm(ReAnswerTTN c)
        {
            try
            {
                UTMLinks utmLinks = new UTMLinks();
                //получаем список документов

                string[] ticketlist = GetUTM.GetOutDoc(utmLinks.GetAllDocsByReplyID, "", c.Signatura, "");
                if (ticketlist == null || ticketlist.Length == 0)
                {
                    // When the bare Signatura finds nothing, the lookup is repeated with the FSRAR
                    // id and a dash put in front of it.
                    ticketlist = GetUTM.GetOutDoc(utmLinks.GetAllDocsByReplyID, "", CurrentSettings_v2.Egais_FsrarID + "-" + c.Signatura, "");
                }

                if (ticketlist != null && ticketlist.Length > 0)
                {
                    for (int j = 0; j < ticketlist.Length; j++)
                    {
                        //Получаем тикет
                        Ticket gj = GetDataInTTN.GetTicket(ticketlist[j].ToString());
                        string s = GetUTM.GetXml(ticketlist[j].ToString());
                        if (!string.IsNullOrWhiteSpace(s))
                        {
                            byte[] FileWbReply = System.Text.Encoding.Default.GetBytes(s);
                            if (gj != null)
                            {
                                if (gj.Result != null)
                                {
                                    AppLogs.MessageLog(string.Format("Получен тикет {0} {1} по перезапросу ТТН № {2}", gj.Result.Conclusion, gj.Result.Comments, c.OperNumber), ELogStatus.Information, false);
                                    c.Ticket1 = gj.Result.Comments?.ToString() ?? string.Empty;
                                    // Ends any pending edit on the binding source before the
                                    // ticket is stored, then asks GetUTM to delete the document
                                    // asynchronously.
                                    Datatables.BSGetNotProcessedTTN.EndEdit();
                                    DataBaseEgaisManager.InsertTickets(c.DocSendID, FileWbReply, c.Ticket1);
                                    GetUTM.StartAsyncDeleteUTM(ticketlist[j].ToString());

                                    // Conclusions are matched by name; any other value leaves the
                                    // item at 2 even though its ticket has been stored.
                                    if (gj.Result.Conclusion.ToString() == ConclusionType.Rejected.ToString())
                                    {
                                        c.StatusInt = 3;
                                    }
                                    else if (gj.Result.Conclusion.ToString() == ConclusionType.Accepted.ToString())
                                    {
                                        c.StatusInt = 4;
                                    }
                                }
                            }
                            // Returns after the first non-blank document, even if it gave no
                            // ticket, so later links in ticketlist are not examined on this call.
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any failure in lookup, parsing or storage is logged at Information level and
                // reported as false; the item keeps its status and is retried on the next pass.
                AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);

                return false;
            }
        }

    }

    /// <summary>
    /// Carries one status string, fixed at construction and exposed read-only.
    /// </summary>
    public class EgReAnswEventArgs
    {
        public EgReAnswEventArgs(string status)
        {
            this.Status = status;
        }

        public string Status { get; }
    }
}
