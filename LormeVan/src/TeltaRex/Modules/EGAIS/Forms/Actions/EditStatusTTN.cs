/*
 * Moves a waybill (Purchases) through its EGAIS status workflow. TTN_PropertyChanged reads the
 * document's numeric status and, for the codes it handles, does one or more of these: writes a
 * history row, sends an act or recall through ActionSendActTTN, hooks or unhooks the GetTicket
 * handler, saves to the base, or assigns the next status. For status 1, StatusRedact creates the
 * UTM record before the edit record, because the edit record stores the BaseUTMDocID that the
 * first insert returns. EditStatus then writes history against BaseEditDoc. The three byte-array
 * fields keep the XML that NewRecordUTM last encoded on this instance.
 */
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions;
using LormeVan.BusinesLogic;
using System;
using System.ComponentModel;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class EditStatusTTN
    {
        /// <summary>
        /// NewRecordUTM sets this and the next two fields, and they keep their values after that
        /// call returns.
        /// </summary>
        public byte[] WaybillXML;
        public byte[] Form2XML;
        public byte[] OtherXML;

        // 01 Новая карточка
        // 02 Ошибка ЕГАИС, ТТН не отправлена на проверку
        // 03 Проверено
        // 04 Отправлено подтверждение приема
        // 05 Ошибка ЕГАИС, подтверждение приема 
         //07 Принято полностью
        //06 Получен документ с результатами
        //08 Ошибка ЕГАИС 2 (Прочие ошибки)
        //10 Ошибка ЕГАИС 2 (Прочие ошибки)
        //99 База обновлена
        //09 Akt o raskhojdenii ne soglasuetsa
        //11 Ошибка ЕГАИС, ТТН не отправлена на проверку
        //13 Сохранена история
        //14 Ошибка ЕГАИС, не удалось сохранить историю
        //16 Отправка отзыва неподтвержденной ТТН
        //17 Получена квитанция об отзыве неподтвержденной ТТН
        //18 Ошибка ЕГАИС, неподтвержденная ТТН не отозвана
        //19 Приема нет. Создан черновик документа
        //20 Отзыв акта не удался. Создан черновик документа
        //15 Чорновик укладення базований на акті

        public void TTN_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is cast without a check, so this handler works only for Purchases
            // senders; any other sender throws InvalidCastException.
            Purchases TTN = (Purchases)sender;
            int i = 0;
            // Codes not listed below, such as 0, do nothing.
            switch (TTN.StatusInt)
            {
                case 1:
                    StatusRedact(TTN);
                    break;

                // Statuses 2, 3 and 4 share one path. History is written before the send, so the
                // row records the status that started it.
                case 2://Сoздана или отредактирована ТТН
                case 3://Отредактирована ТТН
                case 4://ТТН не подтверждена, отправлен отзыв акта
                       //ПОДРАЗУМЕВАЕТ ТОЛЬКО СОЗДАНИЕ НОВОЙ ТТН
                    EditStatus(TTN);
                    int typeInt = WaybillAct.GetTypeAct(TTN);
                    // When GetTypeAct returns -1, the branch stops after the history row, with no
                    // send and no status change.
                    if (typeInt == -1) break;
                    A act = new A();
                    string sendXML = string.Empty;
                    // In demo mode nothing is sent and the status moves up by three: 2 becomes 5,
                    // 3 becomes 6, 4 becomes 7.
                    if (CurrentSettings_v2.Egais_Demo == true)
                    {
                        TTN.StatusInt = TTN.StatusInt + 3;
                        TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)TTN.StatusInt);
                        break;
                    }
                    SendAct.SendActTTN(TTN, typeInt, out act, out sendXML);
                    // The send counts as failed when there is no act, no URL list, an empty list
                    // or a blank first URL text. The first URL text is the signature used below.
                    if (act == null || act.url == null || act.url.Count == 0
                               || string.IsNullOrWhiteSpace(act.url[0]?.Text) == true)
                    {//В ТТН не отправлен акт
                        // On failure the document returns to status 1. The act's error text is
                        // logged, or, when it is blank, a pointer to the UTM log.
                        TTN.StatusInt = 1;
                        TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)TTN.StatusInt);
                        // ЛОГ
                        string descriptError = string.IsNullOrWhiteSpace(act?.error) == true ? "Смотрите лог УТМ" : act.error;
                        AppLogs.MessageLog(null, "Акт по ТТН № " + TTN.Number + " не был отправлен. " + descriptError, ELogStatus.Error, true, true);
                    }
                    else
                    {
                        // The log title is the description of status typeInt + 2; for example,
                        // typeInt 1 gives the text of status 3.
                        AppLogs.MessageLog(EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)(typeInt + 2)) + " по ТТН № " + TTN.Number + "\n " + "Получена подпись " + act.url[0].Text, ELogStatus.Error, false);
                        // Все хорошо присваиваем подпись ТТН
                        TTN.Signatura = act.url[0].Text;
                        // The signature must be set first, because InsertSendUTM copies
                        // TTN.Signatura into the send record.
                        InsertSendUTM(TTN, sendXML);
                        // унекальное событие для таймера
                        TTN.GetTicket += TTN.ChangeNewStatus;
                        TTN.ChangeNewStatus(TTN);
                    }
                    break;
                     

                // Statuses 5 and 7 send nothing here. Outside demo mode they hook the ticket
                // handler only when GetTicket has no handlers at all.
                case 5://Отказ акта о расхождении. Ошибка
                case 7://Не получен ответ об результатах проверки
                       // ПОДРАЗУМЕВАЕТ 5, - ПОВТОРНОЙ ОТПРАВКИ АКТА
                       //////// ПОДРАЗУМЕВАЕТ 7 - ОТПРАВКИ ЧЕК-ЛИСТ ПРОВЕРОК
                    EditStatus(TTN);
                    // In demo mode 5 becomes 8 and 7 becomes 10.
                    if (CurrentSettings_v2.Egais_Demo == true)
                    {
                        TTN.StatusInt = TTN.StatusInt + 3;
                        TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)TTN.StatusInt);
                        break;
                    }
                    if (TTN.GetTicket == null)
                    {
                        // унекальное событие для таймера
                        TTN.GetTicket += TTN.ChangeNewStatus;
                        TTN.ChangeNewStatus(TTN);
                    }
                    break;

                // Status 6 is recorded as it is, then replaced by 9. Removing a handler that is
                // not attached has no effect.
                case 6://Ошибка документа с результатом проверки
                    EditStatus(TTN);
                    TTN.StatusInt = 9;
                    TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)TTN.StatusInt);
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    break;

                // Statuses 8 and 10 both move on to 99 after their history row.
                case 8://документ с результатом проверки не принят в ЕГАИС2
                case 10://Чек-лист проверки не принят в ЕГАИС2
                    EditStatus(TTN);
                    TTN.StatusInt = 99;
                    TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)TTN.StatusInt);
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    break;

                // Status 99 records history and makes sure the ticket handler is hooked;
                // SaveBasePurchase then decides the next status.
                case 99://Cистема ТТН отформирована. Нужно внести Cправку А, Справку Б в базу данных
                        //Здесь обновление базы и справки A и B
                    EditStatus(TTN);
                    if (TTN.GetTicket == null)
                    {
                        // унекальное событие для таймера
                        TTN.GetTicket += TTN.ChangeNewStatus;
                        TTN.ChangeNewStatus(TTN);
                    }

                    SaveOperation save = new SaveOperation();
                    // A failed save sets 14 and a successful one sets 13.
                    if (!save.SaveBasePurchase(TTN))
                    {
                        TTN.StatusInt = 14;
                        TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)TTN.StatusInt);
                    }
                    else
                    {
                        TTN.StatusInt = 13;
                        TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)TTN.StatusInt);
                    }
                    break;

                // Statuses 13, 9, 11, 12 and 15 end the cycle here: the ticket handler is removed
                // and the status is recorded.
                case 13://Сохранена история
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    EditStatus(TTN);
                    break;

                // After a failed save (14), the ticket handler is kept, or hooked again if
                // GetTicket is empty, instead of being removed.
                case 14://Не удалось сохранить историю
                    if (TTN.GetTicket == null)
                    {
                        // унекальное событие для таймера
                        TTN.GetTicket += TTN.ChangeNewStatus;
                        TTN.ChangeNewStatus(TTN);
                    }
                    EditStatus(TTN);
                    break;

                case 9:
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    EditStatus(TTN);
                    break;

                case 11:
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    EditStatus(TTN);
                    break;

                case 12:
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    EditStatus(TTN);
                    break;


                // Status 16 passes act type 0 to SendActTTN. On failure the status becomes
                // whatever OldMaxStatus returns for BaseEditDoc, and EditStatus runs only after a
                // successful send.
                case 16://Отправка отзыва неподтвержденной ТТН
                        // Также отправяем "Запрос Подтверждения" - SendAct.SendActTTN
                    A act1 = new A();
                    string sendXML1 = string.Empty;
                    SendAct.SendActTTN(TTN, 0, out act1, out sendXML1);
                    if (act1 == null || act1.url == null || act1.url.Count == 0
                               || string.IsNullOrWhiteSpace(act1.url[0]?.Text) == true)
                    {//В ТТН не отправлен акт
                        i = DataBaseEgaisManager.OldMaxStatus(TTN.BaseEditDoc);
                        TTN.StatusInt = i;
                        TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)i);
                        // ЛОГ
                        string descriptError = string.IsNullOrWhiteSpace(act1?.error) == true ? "Смотрите лог УТМ" : act1.error;
                        AppLogs.MessageLog("Отзыв акта по ТТН № " + TTN.Number + " не был отправлен. " + descriptError, ELogStatus.Error, true);
                    }
                    else
                    {
                        AppLogs.MessageLog("Отправлен отзыв акта по ТТН " + TTN.Number + "\n " + "Получена подпись "
                            + act1.url[0].Text, ELogStatus.Error, false);
                        // Все хорошо присваиваем подпись ТТН
                        TTN.Signatura = act1.url[0].Text;
                        InsertSendUTM(TTN, sendXML1);
                        // унекальное событие для таймера
                        TTN.GetTicket += TTN.ChangeNewStatus;
                        TTN.ChangeNewStatus(TTN);
                        EditStatus(TTN);
                    }
                    break;


                // Status 17 hooks the handler if none is attached, then records history.
                case 17://Получена квитанция об отзыве неподтвержденной ТТН
                    if (TTN.GetTicket == null)
                    {
                        // унекальное событие для таймера
                        TTN.GetTicket += TTN.ChangeNewStatus;
                        TTN.ChangeNewStatus(TTN);
                    }
                    EditStatus(TTN);
                    break;

                // Statuses 18 and 20 record the error code in history first, then set the status
                // to the value OldMaxStatus returns, so history keeps the error.
                case 18:// Ошибка, неподтвержденной ТТН не отозвана
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    EditStatus(TTN);
                    i = DataBaseEgaisManager.OldMaxStatus(TTN.BaseEditDoc);
                    TTN.StatusInt = i;
                    TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)i);
                    break;

                // Status 19 is recorded, then the document is set to 15.
                case 19://Не подтверждена, ТТН отозвана. Черновик не сохранен
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    EditStatus(TTN);
                    TTN.StatusInt = 15;
                    TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)TTN.StatusInt);
                    break;

                case 20://Ошибка отзыва
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    EditStatus(TTN);
                    i = DataBaseEgaisManager.OldMaxStatus(TTN.BaseEditDoc);
                    TTN.StatusInt = i;
                    TTN.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)i);
                    break;
                case 15://Черновик укладення базированый на акте
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    EditStatus(TTN);
                    break;
            }
        }
        /// <summary>
        /// Builds transfer-register lines from waybill positions that carry no mark codes. Each
        /// line copies Quantity into QuantityTransfer and sets both registered quantities to zero.
        /// When every position has mark codes, nothing is created.
        /// </summary>
        public void CreateTransferRegistr(Purchases TTN)
        {
            FileWaybillV3_v2 fileTTN;
            TTN.GetFileWaybill(out fileTTN, null, false);
            TeltaRexBindingList<TransferRegistrPosition> pos = new TeltaRexBindingList<TransferRegistrPosition>();
            foreach (Position_v2 p in fileTTN.Positions)
            {
                if (p.MarkCodes.Count > 0) continue;
                TransferRegistrPosition pRegistr = new TransferRegistrPosition
                {
                    AlkoCode = p.AlkoCode,
                    ID = p.ID,
                    Code = p.Code,
                    FormaA = p.FormA,
                    FormaB = p.FormBRegInfo,
                    Name = p.FullName,
                    QuantityBase = p.QuantityBase,
                    QuantityReg = decimal.Zero,
                    QuantityRegBase = decimal.Zero,
                    QuantityTransfer = p.Quantity,
                };
                pos.Add(pRegistr);
            }

            if (pos.Count == 0) return;

            TeltaRex.Modules.EGAIS.Forms.Actions.CreateDoc create = new TeltaRex.Modules.EGAIS.Forms.Actions.CreateDoc();
            create.CreateEditTransferRegistr(false, pos, false);
        }
        /// <summary>
        /// A record is created only when its ID is 0. With both IDs set, a second call only adds
        /// history.
        /// </summary>
        public void StatusRedact(Purchases TTN)
        {
            if (TTN.BaseUTMDocID == 0)
                NewRecordUTM(TTN);
            if (TTN.BaseEditDoc == 0)
                NewRecordEdit(TTN);
            EditStatus(TTN);
        }
        /// <summary>
        /// Stores the sent XML and signature against BaseEditDoc. InsertSendUTM_v2 fills
        /// insRec.DocSendID, which is copied to the document.
        /// </summary>
        private void InsertSendUTM(Purchases TTN, string SendXML)
        {
            InsertDataBaseDoc insRec = new InsertDataBaseDoc
            {
                EditDocID = TTN.BaseEditDoc,
                Type = TTN.TypeInt,
                SendXML = SendXML,
                Signatura = TTN.Signatura,
                ObjectID = CurrentSettings_v2.Egais_ObjectID
            };

            DataBaseEgaisManager.InsertSendUTM_v2(insRec);
            TTN.DocSendID = insRec.DocSendID;
        }
        /// <summary>
        /// A blank FileHistoryF2 becomes an empty array. The encoding is Encoding.Default, so the
        /// stored bytes depend on the runtime's default encoding.
        /// </summary>
        private void NewRecordUTM(Purchases TTN)
        {
            WaybillXML = System.Text.Encoding.Default.GetBytes(TTN.FileWaybillString);
            Form2XML = System.Text.Encoding.Default.GetBytes(TTN.FileForm2RegInfoString);
            OtherXML = System.Text.Encoding.Default.GetBytes(System.String.IsNullOrWhiteSpace(TTN.FileHistoryF2) == true ? System.String.Empty : TTN.FileHistoryF2);
            InsertDataBaseDoc insRec = new InsertDataBaseDoc
            {
                Waybill = WaybillXML,
                Form2RegInfo = Form2XML,
                OtherFile = OtherXML,
                Type = TTN.TypeInt,
                DocSendID = 0,
                Note = System.String.Empty,
                ObjectID = CurrentSettings_v2.Egais_ObjectID
            };

            DataBaseEgaisManager.InsertUTMDoc_v2(insRec);
            // The ID that InsertUTMDoc_v2 filled in becomes BaseUTMDocID, which NewRecordEdit puts
            // into the edit record.
            TTN.BaseUTMDocID = insRec.TTNUTMID;
        }
        /// <summary>
        /// Start and end edit times are both set to now. The ID from InsertEditDoc_v2 becomes
        /// BaseEditDoc, which EditStatus and InsertSendUTM later use.
        /// </summary>
        private void NewRecordEdit(Purchases TTN)
        {
            byte[] document = System.Text.Encoding.Default.GetBytes(TTN.FileTTNxmlString);
            InsertDataBaseDoc insRec = new InsertDataBaseDoc
            {
                TTNUTMID = TTN.BaseUTMDocID,
                EditDoc = document,
                Type = TTN.TypeInt,
                DateTimeStartEdit = DateTime.Now,
                DateTimeEndEdit = DateTime.Now,
                Note = System.String.Empty,
                ShipperID = TTN.ShipperID,
                TTNNumber = TTN.Number,
                TTNRegID = TTN.TTNReg,
                TTNDate = TTN.Data,
                Identity = TTN.Identity,
                DocSum = TTN.DocSum,
                DocSumConfirm = TTN.DocSumConfirm,
                ObjectID = CurrentSettings_v2.Egais_ObjectID
            };

            DataBaseEgaisManager.InsertEditDoc_v2(insRec);
            TTN.BaseEditDoc = insRec.EditDocID;
        }

        public void UpdateRecordEdit(Purchases TTN)
        {
            byte[] document = System.Text.Encoding.Default.GetBytes(TTN.FileTTNxmlString);
            InsertDataBaseDoc insRec = new InsertDataBaseDoc
            {
                TTNUTMID = TTN.BaseUTMDocID,
                EditDoc = document,
                Type = TTN.TypeInt,
                DateTimeStartEdit = DateTime.Now,
                DateTimeEndEdit = DateTime.Now,
                Note = System.String.Empty,
                ShipperID = TTN.ShipperID,
                TTNNumber = TTN.Number,
                TTNRegID = TTN.TTNReg,
                TTNDate = TTN.Data,
                Identity = TTN.Identity,
                DocSum = TTN.DocSum,
                DocSumConfirm = TTN.DocSumConfirm,
                ObjectID = CurrentSettings_v2.Egais_ObjectID,
                EditDocID = TTN.BaseEditDoc
            };
            // UpdateEditDoc receives the current time, an empty note, BaseEditDoc, the confirm
            // sum, the newly encoded XML and 0.
            DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, "", insRec.EditDocID,
                insRec.DocSumConfirm, insRec.EditDoc, 0);
            TTN.BaseEditDoc = insRec.EditDocID;
        }

        /// <summary>
        /// Appends a history row with the current StatusInt and time, keyed by BaseEditDoc, and
        /// keeps the returned HistoryDocID. Callers run it before or after changing StatusInt, and
        /// that choice decides which code gets recorded.
        /// </summary>
        public void EditStatus(Purchases TTN)
        {
            InsertDataBaseDoc insRec = new InsertDataBaseDoc
            {
                EditDocID = TTN.BaseEditDoc,
                Type = TTN.TypeInt,
                Note = System.String.Empty,
                StatusInt = TTN.StatusInt,
                DateTimeEndEdit = DateTime.Now
            };

            DataBaseEgaisManager.InsertHistoryDoc_v2(insRec);
            TTN.BaseHistoryID = insRec.HistoryDocID;
        }
        /// <summary>
        /// The single sender is shared by the status 2–4 and status 16 branches.
        /// </summary>
        ActionSendActTTN SendAct = new ActionSendActTTN();
    }
}
