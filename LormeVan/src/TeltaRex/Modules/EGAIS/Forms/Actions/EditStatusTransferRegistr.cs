/*
 * Tracks status changes of a transfer between registers and records its edit document, status
 * history and UTM send in the database. Each handled status writes a history row. Sent also sends
 * the act through ActionSendTransferRegistr and stores the signature, and Agree and ConfirmedBuyer
 * rewrite the stored document. ChangeNewStatus is attached to GetTicket after a successful send
 * and detached on Sended, ConfirmedBuyer and Error. The whole handler sits inside try/catch, so
 * any exception, including a wrong sender type or a failed database call, is logged and does not
 * propagate.
 */
using System;
using System.ComponentModel;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class EditStatusTransferRegistr
    {
        public void TTN_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Упаковываем в try...catch т.к. при некоторых условиях срабатывало событие произвольное количество раз
            try
            {
                ListGrid.TransferRegistr TTN = (ListGrid.TransferRegistr) sender;
                ActionSendTransferRegistr actionSendTransferRegistr = new ActionSendTransferRegistr();
                switch ((EnumerationStatusTransferReg.StatusActTransferReg) TTN.StatusInt)
                {
                    #region Проведение всех статусов

                    case EnumerationStatusTransferReg.StatusActTransferReg.InEdit:
                        EditStatus(TTN);
                        break;
                    case EnumerationStatusTransferReg.StatusActTransferReg.Sent:
                        // History is written before the send, so the Sent row exists even when the
                        // send fails and the act goes back to InEdit.
                        EditStatus(TTN);

                        A Check = new A();
                        string SendXML = string.Empty;
                        actionSendTransferRegistr.SendActTTN(TTN, out Check, out SendXML);

                        //Если отправка не прошла - ошибка
                        if (Check == null || Check.url == null || Check.url.Count == 0 ||
                            String.IsNullOrWhiteSpace(Check.url[0]?.Text))
                        {
                            TTN.StatusInt = (int) EnumerationStatusTransferReg.StatusActTransferReg.InEdit;
                            TTN.Status =
                                EnumerationStatusTransferReg.GetDescription(
                                    (EnumerationStatusTransferReg.StatusActTransferReg) TTN.StatusInt);

                            var message = string.IsNullOrWhiteSpace(Check?.error) ? "Смотрите лог УТМ" : Check.error;
                            AppLogs.MessageLog(null, $"Акт перемещения по регистрам № {TTN.OperNumber} не был отправлен. {message}", ELogStatus.Error, true, true);
                        }
                        else
                        {
                            //Отправка прошла - записываем подпись
                            AppLogs.MessageLog($"Акт перемещения по регистрам № {TTN.OperNumber} успешно отправлен\n Получена подпись " +
                                               Check.url[0].Text, ELogStatus.Error, false);
                            // Signatura has to be set before InsertSendUTM, which stores it
                            // together with the sent XML.
                            TTN.Signatura = Check.url[0].Text;

                            //Записываем отправку УТМ
                            InsertSendUTM(TTN, SendXML);

                            // ChangeNewStatus runs once right away and then on every GetTicket
                            // until Sended, ConfirmedBuyer or Error detaches it.
                            TTN.GetTicket += TTN.ChangeNewStatus;
                            TTN.ChangeNewStatus(TTN);
                        }
                        break;
                    case EnumerationStatusTransferReg.StatusActTransferReg.Sended:
                        TTN.GetTicket -= TTN.ChangeNewStatus;
                        EditStatus(TTN);
                        break;

                    #endregion

                    #region Фоновая проверка статуса

                    case EnumerationStatusTransferReg.StatusActTransferReg.Agree:
                        UpdateRecordEdit(TTN);
                        EditStatus(TTN);
                        break;
                    case EnumerationStatusTransferReg.StatusActTransferReg.ConfirmedBuyer:
                        // ConfirmedBuyer stops polling, then refreshes the stored document before
                        // writing the history row.
                        TTN.GetTicket -= TTN.ChangeNewStatus;
                        UpdateRecordEdit(TTN);
                        EditStatus(TTN);
                        break;
                    case EnumerationStatusTransferReg.StatusActTransferReg.Error:
                        TTN.GetTicket -= TTN.ChangeNewStatus;
                        EditStatus(TTN);
                        break;

                        #endregion
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog($"Ошибка при смене статуса акта перемещения по регистрам: {ex}", ELogStatus.Error, false);
            }
        }

        /// <summary>
        /// Creates the edit record on first use so that EditStatus has a BaseEditDoc to attach
        /// history to.
        /// </summary>
        public void StatusRedact(ListGrid.TransferRegistr TTN)
        {
            if (TTN.BaseEditDoc == 0)
                NewRecordEdit(TTN);

            EditStatus(TTN);
        }

        private void InsertSendUTM(ListGrid.TransferRegistr TTN, string SendXML)
        {
            var action = new InsertDataBaseDoc
            {
                EditDocID = TTN.BaseEditDoc,
                Type = TTN.TypeInt,
                SendXML = SendXML,
                Signatura = TTN.Signatura,
                ObjectID = CurrentSettings_v2.Egais_ObjectID
            };
            DataBaseEgaisManager.InsertSendUTM_v2(action);

            TTN.DocSendID = action.DocSendID;
        }

        /// <summary>
        /// The registration ID, identity and confirmed sum are stored as empty or zero, and the XML
        /// is encoded with the platform default encoding. The new EditDocID becomes BaseEditDoc.
        /// </summary>
        private void NewRecordEdit(ListGrid.TransferRegistr TTN)
        {
            //записываем--------------------------------------

            byte[] bytesTTN = System.Text.Encoding.Default.GetBytes(TTN.FileTransferRegistrXML);

            var action = new InsertDataBaseDoc
            {
                TTNUTMID = 0,
                EditDoc = bytesTTN,
                Type = TTN.TypeInt,
                DateTimeStartEdit = DateTime.Now,
                DateTimeEndEdit = DateTime.Now,
                Note = String.Empty,
                ShipperID = 0,
                TTNNumber = TTN.OperNumber.ToString(),
                TTNRegID = String.Empty,
                TTNDate = TTN.Data,
                Identity = String.Empty,
                DocSum = Decimal.Zero,
                DocSumConfirm = Decimal.Zero,
                ObjectID = CurrentSettings_v2.Egais_ObjectID
            };
            DataBaseEgaisManager.InsertEditDoc_v2(action);

            TTN.BaseEditDoc = action.EditDocID;
        }

        /// <summary>
        /// Only the document bytes and the timestamp are updated. Unlike the write-off version, no
        /// registration ID is written.
        /// </summary>
        public void UpdateRecordEdit(ListGrid.TransferRegistr TTN)
        {
            byte[] bytesTTN = System.Text.Encoding.Default.GetBytes(
                TTN.FileTransferRegistrXML);

            var action = new InsertDataBaseDoc
            {
                TTNUTMID = 0,
                EditDoc = bytesTTN,
                Type = TTN.TypeInt,
                DateTimeStartEdit = DateTime.Now,
                DateTimeEndEdit = DateTime.Now,
                Note = String.Empty,
                ShipperID = 0,
                TTNNumber = TTN.OperNumber.ToString(),
                TTNRegID = String.Empty,
                TTNDate = TTN.Data,
                Identity = String.Empty,
                DocSum = Decimal.Zero,
                DocSumConfirm = Decimal.Zero,
                ObjectID = CurrentSettings_v2.Egais_ObjectID,
                EditDocID = TTN.BaseEditDoc
            };

            DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, action.EditDoc, action.EditDocID);

            TTN.BaseEditDoc = action.EditDocID;
        }

        /// <summary>
        /// Appends a history row with the current StatusInt for BaseEditDoc and stores the returned
        /// history ID on the act.
        /// </summary>
        public void EditStatus(ListGrid.TransferRegistr TTN)
        {
            var action = new InsertDataBaseDoc
            {
                EditDocID = TTN.BaseEditDoc,
                Type = TTN.TypeInt,
                Note = String.Empty,
                StatusInt = TTN.StatusInt,
                DateTimeEndEdit = DateTime.Now
            };

            DataBaseEgaisManager.InsertHistoryDoc_v2(action);

            TTN.BaseHistoryID = action.HistoryDocID;
        }
    }
}
