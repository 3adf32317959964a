/*
 * Reacts to status changes of a write-off or registration act by writing its edit record, status
 * history and UTM send record to the database. Each handled status adds a history row through
 * EditStatus. ReadyForShipment also sends the act and stores the returned signature, while Agree
 * and Received rewrite the stored document. After a successful send, ChangeNewStatus is attached
 * to GetTicket, and SendToEGAIS, Received and Error detach it again. Received also starts beer
 * batch closing.
 */
using LormeVan.BusinesLogic;
using System;
using System.ComponentModel;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class EditStatusActBalance
    {
        /// <summary>
        /// The sender must be a ListGrid.WriteCharge or the cast throws. Statuses that are not
        /// listed in the switch are ignored.
        /// </summary>
        public void TTN_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ListGrid.WriteCharge TTN = (ListGrid.WriteCharge)sender;
            var action = new ActionSendActBalance();
            switch ((EnumerationStatusActWriteCharge.StatusActWriteCharge)TTN.StatusInt)
            {
                case EnumerationStatusActWriteCharge.StatusActWriteCharge.Edit:
                    this.EditStatus(TTN);
                    break;
                case EnumerationStatusActWriteCharge.StatusActWriteCharge.ReadyForShipment:
                    // The history row is written before the send, so it exists even when the send
                    // fails.
                    this.EditStatus(TTN);

                    var Check = new A();
                    string SendXML = string.Empty;
                    action.SendActTTN(TTN, out Check, out SendXML);

                    //Если отправка не прошла - ошибка
                    if (Check == null || Check.url == null || Check.url.Count == 0 || String.IsNullOrWhiteSpace(Check.url[0]?.Text))
                    {
                        TTN.StatusInt = (int)EnumerationStatusActWriteCharge.StatusActWriteCharge.Edit;
                        TTN.Status = EnumerationStatusActWriteCharge.GetDescription((EnumerationStatusActWriteCharge.StatusActWriteCharge)TTN.StatusInt);

                        var message = String.IsNullOrWhiteSpace(Check?.error) ? "Смотрите лог УТМ" : Check.error;
                        AppLogs.MessageLog(null, $"Акт списания/постановки № {TTN.OperNumber} не был отправлен. {message}", ELogStatus.Error, true, true);
                        break;
                    }

                    //Отправка прошла - записываем подпись
                    AppLogs.MessageLog($"Акт списания/постановки № {TTN.OperNumber} успешно отправлен\n Получена подпись " + Check.url[0].Text, ELogStatus.Error, false);
                    // Signatura must be set before InsertSendUTM, because that method copies it
                    // into the send record together with the XML.
                    TTN.Signatura = Check.url[0].Text;

                    //Записываем отправку УТМ
                    this.InsertSendUTM(TTN, SendXML);

                    // ChangeNewStatus runs once right away and then again on every GetTicket until
                    // a final status detaches it.
                    TTN.GetTicket += TTN.ChangeNewStatus;
                    TTN.ChangeNewStatus(TTN);
                    break;
                case EnumerationStatusActWriteCharge.StatusActWriteCharge.SendToEGAIS:
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    this.EditStatus(TTN);
                    break;
                case EnumerationStatusActWriteCharge.StatusActWriteCharge.Agree:
                    this.UpdateRecordEdit(TTN);
                    this.EditStatus(TTN);
                    break;
                case EnumerationStatusActWriteCharge.StatusActWriteCharge.Received:
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    this.UpdateRecordEdit(TTN);
                    this.EditStatus(TTN); //Получен    
                    // Runs last. Apply itself requires the Received status set here and a non-zero
                    // BaseEditDoc.
                    CloseBeerParties(TTN);
                    break;
                case EnumerationStatusActWriteCharge.StatusActWriteCharge.Error:
                    TTN.GetTicket -= TTN.ChangeNewStatus;
                    this.EditStatus(TTN);
                    break;
            }
        }

        /// <summary>
        /// Creates the edit record on first use so that EditStatus has a BaseEditDoc to attach
        /// history to.
        /// </summary>
        public void StatusRedact(ListGrid.WriteCharge TTN)
        {
            if (TTN.BaseEditDoc == 0)
                this.NewRecordEdit(TTN);

            this.EditStatus(TTN);
        }

        private void InsertSendUTM(ListGrid.WriteCharge TTN, string SendXML)
        {

            // The database call fills DocSendID on this object, and that value is copied back to
            // the act.
            InsertDataBaseDoc Charge = new InsertDataBaseDoc()
            {
                EditDocID = TTN.BaseEditDoc,
                Type = TTN.TypeInt,
                SendXML = SendXML,
                Signatura = TTN.Signatura,
                ObjectID = CurrentSettings_v2.Egais_ObjectID
            };
            DataBaseEgaisManager.InsertSendUTM_v2(Charge);
            TTN.DocSendID = Charge.DocSendID;
        }

        /// <summary>
        /// Stores the act XML as bytes in the platform default encoding, so it has to be decoded
        /// with that same encoding. The new EditDocID read back from the object becomes
        /// BaseEditDoc.
        /// </summary>
        private void NewRecordEdit(ListGrid.WriteCharge TTN)
        {
            //записываем--------------------------------------

            byte[] bytesTTN = System.Text.Encoding.Default.GetBytes(TTN.FileWriteChargeXML);

            InsertDataBaseDoc Charge = new InsertDataBaseDoc
            {
                TTNUTMID = 0,
                EditDoc = bytesTTN,
                Type = TTN.TypeInt,
                DateTimeStartEdit = DateTime.Now,
                DateTimeEndEdit = DateTime.Now,
                Note = String.Empty,
                ShipperID = 0,
                TTNNumber = TTN.OperNumber.ToString(),
                TTNRegID = TTN.TTNReg,
                TTNDate = TTN.Data,
                Identity = TTN.Identity,
                DocSum = Decimal.Zero,
                DocSumConfirm = TTN.DocSumConfirm,
                ObjectID = CurrentSettings_v2.Egais_ObjectID
            };
            DataBaseEgaisManager.InsertEditDoc_v2(Charge);

            TTN.BaseEditDoc = Charge.EditDocID;
        }

        /// <summary>
        /// A full record is built, but only the document bytes, EditDocID and TTNRegID are used.
        /// The bytes are rewritten with the current time, and the registration ID is updated only
        /// when it is not blank.
        /// </summary>
        public void UpdateRecordEdit(ListGrid.WriteCharge TTN)
        {

            byte[] bytesTTN = System.Text.Encoding.Default.GetBytes(TTN.FileWriteChargeXML);

            InsertDataBaseDoc Charge = new InsertDataBaseDoc
            {
                TTNUTMID = 0,
                EditDoc = bytesTTN,
                Type = TTN.TypeInt,
                DateTimeStartEdit = DateTime.Now,
                DateTimeEndEdit = DateTime.Now,
                Note = String.Empty,
                ShipperID = 0,
                TTNNumber = TTN.OperNumber.ToString(),
                TTNRegID = TTN.TTNReg,
                TTNDate = TTN.Data,
                Identity = TTN.Identity,
                DocSum = Decimal.Zero,
                DocSumConfirm = TTN.DocSumConfirm,
                ObjectID = CurrentSettings_v2.Egais_ObjectID,
                EditDocID = TTN.BaseEditDoc
            };

            DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, Charge.EditDoc, Charge.EditDocID);
            if (!string.IsNullOrWhiteSpace(Charge.TTNRegID))
                DataBaseEgaisManager.UpdateEditDoc(Charge.EditDocID, Charge.TTNRegID);
            TTN.BaseEditDoc = Charge.EditDocID;
        }

        /// <summary>
        /// Appends a history row with the act's current StatusInt for BaseEditDoc and keeps the new
        /// history ID on the act.
        /// </summary>
        public void EditStatus(ListGrid.WriteCharge TTN)
        {
            InsertDataBaseDoc Charge = new InsertDataBaseDoc()
            {
                EditDocID = TTN.BaseEditDoc,
                Type = TTN.TypeInt,
                Note = String.Empty,
                StatusInt = TTN.StatusInt,
                DateTimeEndEdit = DateTime.Now
            };

            DataBaseEgaisManager.InsertHistoryDoc_v2(Charge);

            TTN.BaseHistoryID = Charge.HistoryDocID;
        }

        /// <summary>
        /// Закрытие партий пива после принятия акта в ЕГАИС.
        /// Сбой механического закрытия не отменяет статус «Получен».
        /// </summary>
        private void CloseBeerParties(ListGrid.WriteCharge TTN)
        {
            // Checking the type here stops Apply from reporting other act types as a warning.
            if (TTN.TypeInt != (int)MDEnums.TypeChargeProductWriteChargeShop.WriteCharge1)
                return;

            try
            {
                var result = BeerPartyClose.Apply(TTN);
                // When nothing was closed and there is no error, for example because every batch
                // was already closed or all remainders were zero, nothing is logged.
                if (result.ClosedCount > 0)
                    AppLogs.MessageLog(result.Message, ELogStatus.Error, false);
                else if (!string.IsNullOrWhiteSpace(result.Error))
                    AppLogs.MessageLog(result.Error, ELogStatus.Warning, false);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Закрытие партий пива по акту списания", ELogStatus.Error, false, true);
            }
        }
    }
}
