/*
 * Drives a return or transfer document through its status lifecycle by reacting to property
 * changes on that document. For each status the handler may record a history row, send an act
 * through ActionSendActTransferReturn, and hook the matching ticket handler to the document's
 * GetTicket event while also calling it once. It may also adjust stored operations and excise-code
 * states. Database writes go through DataBaseEgaisManager with InsertDataBaseDoc requests, and the
 * ids those calls generate are copied back onto the document as BaseEditDoc, DocSendID and
 * BaseHistoryID. A history row refers to BaseEditDoc, which StatusRedact creates first when it is
 * still zero.
 */
using System;
using System.ComponentModel;
using System.Text;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    /// <summary>
    /// Класс для изменения состояния ТТН
    /// </summary>
    public class EditStatusReturnTransfer
    {
        /// <summary>
        /// Тело накладной
        /// </summary>
        public byte[] WaybillXML;
        /// <summary>
        /// Тело акцизной справки
        /// </summary>
        public byte[] Form2XML;
        /// <summary>
        /// Остальные файлы
        /// </summary>
        public byte[] OtherXML;
        /// <summary>
        /// Изменеие статуса строки загрузки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TTN_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender must be a ReturnTransfer or the cast throws. The event arguments are
            // never read, so every raised property change re-runs the switch for whatever
            // StatusInt holds at that moment; statuses with no case do nothing.
            ReturnTransfer ttn = (ReturnTransfer)sender;
            A responseSignature;
            string sendActXML;

            switch (ttn.StatusInt)
            {
                case (int)EnumerationStatus.StatusTTN.Create:

                    // Отправка акта при создании
                    if (ttn.DocSendID == 0)
                    {
                        // The Create status is written to history before sending, so the attempt
                        // stays recorded even when the send fails and the status moves to
                        // CreateError.
                        EditStatus(ttn);
                        SendAct.SendActTTN(ttn, out responseSignature, out sendActXML);
                        // A send counts as successful only when the response exists and its first
                        // url entry has non-blank text; that text becomes the document signature.
                        if (responseSignature == null || responseSignature.url == null || responseSignature.url.Count == 0 || string.IsNullOrWhiteSpace(responseSignature.url[0]?.Text))
                        {
                            // On failure the status becomes CreateError and Status gets that
                            // value's description. No history row or send record is written, and
                            // no ticket handler is hooked.
                            ttn.StatusInt = (int)EnumerationStatus.StatusTTN.CreateError;
                            ttn.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)ttn.StatusInt);
                            // The error text from the UTM response is shown when present;
                            // otherwise the fixed hint to check the UTM log is used.
                            string error = string.IsNullOrWhiteSpace(responseSignature?.error) ? "Смотрите лог УТМ" : responseSignature.error;
                            AppLogs.MessageLog(null, $"Акт по документу возврата/перемещения  № {ttn.Number} не был отправлен. {error}", ELogStatus.Error, true, true);
                            return;
                        }
                        AppLogs.MessageLog("Отправлен документ № " + ttn.Number + "\n Получена подпись " + responseSignature.url[0].Text, ELogStatus.Error, false);
                        // Signatura must be set before InsertSendUTM, because that method copies
                        // it into the stored send record.
                        ttn.Signatura = responseSignature.url[0].Text;
                        // InsertSendUTM stores the sent XML and sets DocSendID from the insert
                        // result. Once that id is nonzero, a later Create change skips the send
                        // guarded above.
                        InsertSendUTM(ttn, sendActXML);
                        // The handler is subscribed for later GetTicket raises and is also called
                        // once right away with this document.
                        ttn.GetTicket += ttn.FirstTicketReturnTransfer;
                        ttn.FirstTicketReturnTransfer(ttn);
                    }
                    break;
                case (int)EnumerationStatus.StatusTTN.WaitingReceipt:
                    // Same subscribe-then-call pattern with the second ticket handler, but here
                    // history is written after the call rather than before.
                    ttn.GetTicket += ttn.SecondTicketReturnTransfer;
                    ttn.SecondTicketReturnTransfer(ttn);
                    EditStatus(ttn);
                    break;
                case (int)EnumerationStatus.StatusTTN.WaitingReceiptError:

                    //Сохранение документа в базу
                    if (!SaveOperation.SaveBaseOperation(ttn, false))
                    {
                        AppLogs.MessageLog("Возникли проблемы при сохранении документа возврата. Подробности в лог файле. Продолжение невозможно", ELogStatus.Critical, true);
                        return;
                    }

                    // GetTTNReg is subscribed and called once, and only then is the status
                    // recorded.
                    ttn.GetTicket += ttn.GetTTNReg;
                    ttn.GetTTNReg(ttn);
                    EditStatus(ttn);
                    break;
                case (int)EnumerationStatus.StatusTTN.CreateError:
                case (int)EnumerationStatus.StatusTTN.Confirm:
                case (int)EnumerationStatus.StatusTTN.ConfirmedReceived:
                case (int)EnumerationStatus.StatusTTN.Rejected:
                case (int)EnumerationStatus.StatusTTN.ConfirmDifferencesSuccess:
                case (int)EnumerationStatus.StatusTTN.ConfirmDifferencesError:
                case (int)EnumerationStatus.StatusTTN.RejectDifferencesSuccess:
                case (int)EnumerationStatus.StatusTTN.RejectDifferencesError:
                case (int)EnumerationStatus.StatusTTN.WaitingConfirmDifferences:
                case (int)EnumerationStatus.StatusTTN.WaitingRejectDifferences:
                    // These statuses need no sending and no stock change; only a history row is
                    // appended.
                    EditStatus(ttn);
                    break;
                case (int)EnumerationStatus.StatusTTN.Differences:

                    // The differences ticket handler is hooked and run, and the status recorded,
                    // before the confirmation act is sent.
                    ttn.GetTicket += ttn.GetTicketReturnTransferDifferences;
                    ttn.GetTicketReturnTransferDifferences(ttn);
                    EditStatus(ttn);

                    //Отправка подтверждения расхождений
                    responseSignature = new A();
                    sendActXML = string.Empty;
                    SendAct.SendActTTN(ttn,out responseSignature, out sendActXML);

                    // Same success test as the Create case. On failure the status becomes
                    // ConfirmDifferencesError and the case returns before any stored quantity is
                    // touched.
                    if (responseSignature == null || responseSignature.url == null || responseSignature.url.Count == 0 || string.IsNullOrWhiteSpace(responseSignature.url[0]?.Text))
                    {
                        ttn.StatusInt = (int)EnumerationStatus.StatusTTN.ConfirmDifferencesError;
                        ttn.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)ttn.StatusInt);
                        string error = string.IsNullOrWhiteSpace(responseSignature?.error) ? "Смотрите лог УТМ" : responseSignature.error;
                        AppLogs.MessageLog(null, $"Подтверждение расхождения по документу возврата/перемещения  № {ttn.Number} не был отправлен. {error}", ELogStatus.Error, true, true);
                        return;
                    }
                    AppLogs.MessageLog("Отправлено подтверждение расхождения по документу возврата/перемещения № " + ttn.Number + "\n Получена подпись " + responseSignature.url[0].Text, ELogStatus.Error, false);
                    // Signatura is set before InsertSendUTM so the send record carries it.
                    ttn.Signatura = responseSignature.url[0].Text;
                    InsertSendUTM(ttn, sendActXML);


                    //Изменение остатков по сроку хранения
                    FileWaybillV3_v2 waybill;
                    // The waybill is read back from the document, and its positions drive the
                    // changes to stored operations.
                    ttn.DeserializeFile(out waybill);

                    foreach (Position_v2 pos in waybill.Positions)
                    {
                        // Each position is matched by FormB. A positive PurshaseQuantity replaces
                        // the stored operation quantity, zero deletes that operation row, and a
                        // negative value leaves it unchanged. Example: quantities 5, 0 and -1 give
                        // one update to 5, one delete and nothing for the third.
                        if (pos.PurshaseQuantity > 0)
                        {
                            DataBaseEgaisManager.UpdateOperations(pos.PurshaseQuantity, (int)DataBaseEgaisManager.TypeDoc.ReturnTransferSendTicketConfirm, ttn.OperNumber, CurrentSettings_v2.Egais_ObjectID, pos.FormB);
                        }
                        else if (pos.PurshaseQuantity == 0)
                        {
                            DataBaseEgaisManager.DeleteOneRowOperations((int)DataBaseEgaisManager.TypeDoc.ReturnTransferSendTicketConfirm, ttn.OperNumber, CurrentSettings_v2.Egais_ObjectID, pos.FormB);
                        }
                    }
                    // One log record is written per document, after all positions are processed.
                    ApplicationLog.AddRecord($"Документ возврата № {ttn.OperNumber} был отредактирован (изменение количеств) в связи с расхождением от получателя", ELogStatus.Error, "TeltaRex ЕГАИС");
                    break;

                case (int)EnumerationStatus.StatusTTN.WaitingConfirmDifferencesRejectConfirm:

                    //Отправка отказа от подтверждения расхождений
                    sendActXML = string.Empty;
                    responseSignature = new A();
                    // Sends the refusal to confirm differences. Unlike the neighbouring cases,
                    // nothing is recorded to history before sending.
                    SendAct.SendActTTN(ttn, out responseSignature, out sendActXML);

                    if (responseSignature == null || responseSignature.url == null || responseSignature.url.Count == 0 || string.IsNullOrWhiteSpace(responseSignature.url[0]?.Text))
                    {
                        // On failure the status is restored to the value OldMaxStatusReturn
                        // returns for BaseEditDoc, described through the StatusReturn enum rather
                        // than StatusTTN. Nothing is written to history here.
                        int oldStatus = DataBaseEgaisManager.OldMaxStatusReturn(ttn.BaseEditDoc);
                        ttn.StatusInt = oldStatus;
                        ttn.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusReturn)oldStatus);
                        string error = string.IsNullOrWhiteSpace(responseSignature?.error) ? "Смотрите лог УТМ" : responseSignature.error;
                        AppLogs.MessageLog(null, $"Распроведение документа возврата/перемещения  № {ttn.Number} не было отправлено. {error}", ELogStatus.Error, true, true);
                        return;
                    }
                    AppLogs.MessageLog("Отправлен отказ от  расхождения по документу возврата/перемещения № " + ttn.Number + "\n Получена подпись " + responseSignature.url[0].Text, ELogStatus.Error, false);

                    // On success the reject ticket handler is hooked and run, and the status is
                    // recorded before Signatura is set and the send stored.
                    ttn.GetTicket += ttn.GetTicketReturnTransferReject;
                    ttn.GetTicketReturnTransferReject(ttn);
                    EditStatus(ttn);
                    ttn.Signatura = responseSignature.url[0].Text;
                    InsertSendUTM(ttn, sendActXML);
                    break;

                case (int)EnumerationStatus.StatusTTN.RejectConfirmSuccess:
                    // The reject ticket handler hooked in the
                    // WaitingConfirmDifferencesRejectConfirm case is unhooked here, in
                    // RejectConfirmError and in ConfirmDifferencesReceived.
                    ttn.GetTicket -= ttn.GetTicketReturnTransferReject;
                    EditStatus(ttn);

                    //Удаление документа из справки А, А2
                    ttn.DeserializeFile(out waybill);

                    // Every position's operation row is deleted whatever its quantity, and each of
                    // its mark codes is set back to the ActiveSchet excise status.
                    foreach (Position_v2 pos in waybill.Positions)
                    {
                        DataBaseEgaisManager.DeleteOneRowOperations((int)DataBaseEgaisManager.TypeDoc.ReturnTransferSendTicketConfirm, ttn.OperNumber, CurrentSettings_v2.Egais_ObjectID, pos.FormB);
                        foreach (string excise in pos.MarkCodes)
                        {
                            DataBaseEgaisManager.UpdateEgaisExcise(excise, (int)DataBaseEgaisManager.UpdateEgaisExciseStatus.ActiveSchet);
                        }
                    }
                    ApplicationLog.AddRecord($"Документ возврата № {ttn.OperNumber} был удален в связи с распроведением", ELogStatus.Error, "TeltaRex ЕГАИС");
                    break;

                case (int)EnumerationStatus.StatusTTN.RejectConfirmError:
                    ttn.GetTicket -= ttn.GetTicketReturnTransferReject;
                    EditStatus(ttn);
                    // The error status has just been recorded; the status is then restored from
                    // OldMaxStatusReturn and recorded again, so this case appends two history
                    // rows.
                    int previousStatus = DataBaseEgaisManager.OldMaxStatusReturn(ttn.BaseEditDoc);
                    ttn.StatusInt = previousStatus;
                    ttn.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusReturn)previousStatus);
                    EditStatus(ttn);
                    break;
                case (int)EnumerationStatus.StatusTTN.ConfirmDifferencesReceived:
                    // Only the subscription is dropped, and the current status is recorded as it
                    // is.
                    ttn.GetTicket -= ttn.GetTicketReturnTransferReject;
                    EditStatus(ttn);
                    break;
                case (int)EnumerationStatus.StatusTTN.WaitingConfirmDifferencesÑanceltoSend:

                    // Mirrors the Differences case: hook and run the differences ticket handler,
                    // record the status, then send. A failed send becomes RejectDifferencesError.
                    ttn.GetTicket += ttn.GetTicketReturnTransferDifferences;
                    ttn.GetTicketReturnTransferDifferences(ttn);
                    EditStatus(ttn);

                    //Отправка неподтверждения расхождений
                    responseSignature = new A();
                    sendActXML = string.Empty;
                    SendAct.SendActTTN(ttn, out responseSignature, out sendActXML);

                    if (responseSignature == null || responseSignature.url == null || responseSignature.url.Count == 0 || string.IsNullOrWhiteSpace(responseSignature.url[0]?.Text))
                    {
                        ttn.StatusInt = (int)EnumerationStatus.StatusTTN.RejectDifferencesError;
                        ttn.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)ttn.StatusInt);
                        string error = string.IsNullOrWhiteSpace(responseSignature?.error) ? "Смотрите лог УТМ" : responseSignature.error;
                        AppLogs.MessageLog(null, $"Отказ от  расхождения по документу возврата/перемещения  № {ttn.Number} не был отправлен. {error}", ELogStatus.Error, true, true);
                        return;
                    }
                    AppLogs.MessageLog("Отправлен отказ от  расхождения по документу возврата/перемещения № " + ttn.Number + "\n Получена подпись " + responseSignature.url[0].Text, ELogStatus.Error, false);
                    ttn.Signatura = responseSignature.url[0].Text;
                    InsertSendUTM(ttn, sendActXML);


                    //Удаление документа из справки А, А2 в связи с отказом от расхождений
                    FileWaybillV3_v2 waybillReject;
                    // Quantities are not adjusted here. As in RejectConfirmSuccess, each
                    // position's operation row is deleted and its mark codes are reactivated.
                    ttn.DeserializeFile(out waybillReject);

                    foreach (Position_v2 pos in waybillReject.Positions)
                    {
                        DataBaseEgaisManager.DeleteOneRowOperations((int)DataBaseEgaisManager.TypeDoc.ReturnTransferSendTicketConfirm, ttn.OperNumber, CurrentSettings_v2.Egais_ObjectID, pos.FormB);
                        foreach (string excise in pos.MarkCodes)
                        {
                            DataBaseEgaisManager.UpdateEgaisExcise(excise, (int)DataBaseEgaisManager.UpdateEgaisExciseStatus.ActiveSchet);
                        }
                    }
                    ApplicationLog.AddRecord($"Документ возврата № {ttn.OperNumber} был удален в связи с отказом от расхождения", ELogStatus.Error, "TeltaRex ЕГАИС");
                    break;
            }
        }


        #region Операции с базой

        /// <summary>
        /// Изменение статуса на сохраненной версии
        /// </summary>
        /// <param name="TTN"></param>
        public void StatusRedact(ReturnTransfer TTN)
        {
            // A history row refers to an EditDoc record, so one is created first when the document
            // has none. NewRecordEdit fills BaseEditDoc before EditStatus reads it.
            if (TTN.BaseEditDoc == 0)
            {
                NewRecordEdit(TTN);
            }
            EditStatus(TTN);
        }

        /// <summary>
        /// Запись отправленных документов в базу
        /// </summary>
        /// <param name="ttn">Данные о возвраты</param>
        /// <param name="sendXML">Отправленный XML</param>
        private void InsertSendUTM(ReturnTransfer ttn, string sendXML)
        {
            // The request carries the edit record id, document type, sent XML and signature.
            // InsertSendUTM_v2 fills DocSendID on the same object, and that value is then copied
            // to the document.
            InsertDataBaseDoc insertData = new InsertDataBaseDoc() { EditDocID = ttn.BaseEditDoc, Type = ttn.TypeDoc, SendXML = sendXML, Signatura = ttn.Signatura, ObjectID = CurrentSettings_v2.Egais_ObjectID };
            DataBaseEgaisManager.InsertSendUTM_v2(insertData);
            ttn.DocSendID = insertData.DocSendID;
        }
        /// <summary>
        /// Новая запись в EditDoc
        /// </summary>
        /// <param name="TTN"></param>
        private void NewRecordEdit(ReturnTransfer TTN)
        {
            // The document XML is encoded with Encoding.Default, whose code page depends on the
            // runtime and machine settings.
            byte[] fileXmlBytes = Encoding.Default.GetBytes(TTN.FileTTNxml);
            InsertDataBaseDoc insertData = new InsertDataBaseDoc()
            {
                EditDoc = fileXmlBytes,
                Type = TTN.TypeDoc,
                DateTimeStartEdit = DateTime.Now,
                DateTimeEndEdit = DateTime.Now,
                Note = string.Empty,
                ShipperID = TTN.ShipperID,
                TTNNumber = TTN.Number.ToString(),
                TTNRegID = TTN.TTNReg,
                TTNDate = TTN.Data,
                Identity = TTN.Identity,
                DocSum = TTN.DocSum,
                DocSumConfirm = TTN.DocSumConfirm,
                ObjectID = CurrentSettings_v2.Egais_ObjectID,
                FsrarID = CurrentSettings_v2.Egais_FsrarID
            };
            // The generated EditDocID is copied to BaseEditDoc, which later InsertSendUTM and
            // EditStatus calls use as the parent id.
            DataBaseEgaisManager.InsertEditDoc_v2(insertData);
            TTN.BaseEditDoc = insertData.EditDocID;
        }

        /// <summary>
        /// Новая запись в HistoryDoc 
        /// </summary>
        /// <param name="TTN">Данные об операции</param>
        public void EditStatus(ReturnTransfer TTN)
        {
            // Each call sends the current StatusInt with the current time and an empty note, so
            // calling it before StatusInt changes records the old value.
            InsertDataBaseDoc insertData = new InsertDataBaseDoc() { EditDocID = TTN.BaseEditDoc, Type = TTN.TypeDoc, Note = string.Empty, StatusInt = TTN.StatusInt, DateTimeEndEdit = DateTime.Now };
            DataBaseEgaisManager.InsertHistoryDoc_v2(insertData);
            // The new history id replaces BaseHistoryID, so it points at the row from the latest
            // call.
            TTN.BaseHistoryID = insertData.HistoryDocID;
        }
        #endregion

        #region Классы
        /// <summary>
        /// One act sender and one saver are created per instance and shared by every status change
        /// it handles.
        /// </summary>
        private readonly ActionSendActTransferReturn SendAct = new ActionSendActTransferReturn();
        private readonly SaveOperation SaveOperation = new SaveOperation();
        #endregion

    }
}
