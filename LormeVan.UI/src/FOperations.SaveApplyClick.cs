using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.Database;
using LormeVan.UI.Controllers;
using Ookii.Dialogs.WinForms;

namespace LormeVan.UI
{
    public partial class FOperations : Form
    {
        #region Методы
        

        bool SaveApply()
        {
            bool isSave = false;

            // Only a message; saving still continues in demo mode.
            if (CurrentSettings_v2.DemoLicense >= 2)
            {
                AppLogs.MessageLog(Resources.Lang.ВыВидитеДанноеСообщениеТакКакИспользуетеДемоПериодБольшеУстановленногоВремениОбратитесьКСпециалистуДляРешенияДанногоВопроса, ELogStatus.Information, true);
            }

            if (!DatabaseManager.TestConnection(false, false))
            {
                return false;
            }


            //Проверяем может ли пользователь сохранить данный документ
            if (!string.IsNullOrWhiteSpace(machineName) && machineName != Environment.MachineName && DocStatus == 2 && !Configuration_v2.GetBool("SaveDraftDocument", true))
            {
                MessageExtra.ShowWarning(this, "Сохранение запрещено", "Документ создан на устройстве [" + machineName + "].",
                    "Сохранить документ возможно на том устройстве на котором он был создан или дать пользователю в правах доступа такое разрешение.","");
                return false;
            }



            if (bshgReceiptEmailSMS.Checked == ButtonCheckState.Checked)
            {
                using (FReceiptEmailSMS f = new FReceiptEmailSMS(false))
                {
                    f.PartnerPhone = opData.Partner.Phone;
                    f.PartnerEmail = opData.Partner.Email;
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        // A cancelled dialog keeps the previous ClientAddress, and the save
                        // continues either way.
                        opData.ClientAddress = f.ClientAddress;
                    }
                }
            }

            switch ((ECodeOperationType)opData.TypeOperation)
            {
                case ECodeOperationType.IncomeErrorAccount:
                case ECodeOperationType.Verifying:
                case ECodeOperationType.Transfer:
                case ECodeOperationType.Waste:
                case ECodeOperationType.Defect:
                case ECodeOperationType.Production:
                case ECodeOperationType.Invoice:
                case ECodeOperationType.RefundSupplier:
                case ECodeOperationType.OrderExpense:
                    {
                        WaitPlease.ShowAsync(Resources.Lang.СохранениеОперации);
                        isSave = SaveApplyOperation();
                        break;
                    }
                case ECodeOperationType.Prepayment:
                    {
                        WaitPlease.ShowAsync(Resources.Lang.СохранениеОперации);
                        isSave = SaveApplyOperation();
                        // The prepayment dialog opens after the save, and its result does not
                        // change isSave.
                        if (bshgChangePrepay.Checked == ButtonCheckState.Checked)
                        {
                            using (FPay f = new FPay(opData.Partner, EPayFormAction.Prepayment))
                            {
                                f.ShowDialog(this);
                            }
                        }

                        break;
                    }
                default:
                    {
                        // Payment date follows the operation date chosen on the form.
                        opData.PayDate = dtpDateOperation.Value;
                        using (FPay fPay = new FPay(opData))
                        {
                            fPay.TotalSum = opData.TotalSum;
                            fPay.PaySum = DraftDocPaySum;


                            // With no draft payment, the full total is preset on the last used pay
                            // type, falling back to cash, so the dialog opens already filled.
                            if (DraftDocPaySum == 0)
                            {
                                //Обработка последнего метода оплаты при открытии формы с оплатами
                                var findpayment = opData.Payments.FirstOrDefault(p => p.PayType == lastPayType);
                                findpayment = findpayment ?? opData.Payments.FirstOrDefault(p => p.PayType == (int)EPaymentType.Cash);
                                findpayment.PaySum = opData.TotalSum;
                            }


                            fPay.TypeChange = 1;

                            // Cancelling the payment dialog leaves isSave false, so nothing is
                            // saved and the method returns false.
                            if (fPay.ShowDialog(this) == DialogResult.OK)
                            {
                                // The first payment with a sum is remembered as the default for
                                // the next document opened in this form.
                                var findpayment = opData.Payments.FirstOrDefault(p => p.PaySum > 0);

                                if (findpayment != null)
                                {
                                    lastPayType = findpayment.PayType;
                                }


                                WaitPlease.ShowAsync(Resources.Lang.СохранениеОперации);
                                isSave = SaveApplyOperation(fPay.chbPrintFP.Checked);
                            }
                        }

                        break;
                    }
            }

            // Called for every branch, including a cancelled payment where the wait window was
            // never shown.
            WaitPlease.Close();

            if(!isSave)
            {
                return false;
            }

            // Only a successful save turns the form into an existing document.
            IsNewOperation = false;
            return true;
        }


        bool CheckOperation()
        {
            // Reset on every check because the loop below only ever sets it to true.
            printData.IsExistServiceGoods = false;

            decimal sumAttribCount;
            sumAttribCount = 0;
            bool lFind = false;

            ApplyPricesRules(chbViewPricesRules.Checked);


            // Price rules may stop the operation. The flag is reset so that the next save attempt
            // is not blocked by it.
            if (opData.IsStopOperation)
            {
                opData.IsStopOperation = false;
                return false;
            }


            //Если операция сегодняшей датой (пересчет КС от текущей даты)
            if (opData.TypeOperation == (int)ECodeOperationType.Inventory)
            {
                // Only for an inventory dated today are quantities reloaded from the database.
                // RealQuantity then shows current stock. Other dates keep the quantities already
                // loaded in opData.store.
                if (dtpDateOperation.Value.Date == DateTime.Now.Date && opData.Object != null)
                {
                    lFind = true;
                    tsslStatus.Text = Resources.Lang.ОбновлениеРеальныхКоличеств;
                    ssOperations.Refresh();
                    opData.store = GoodStore.GetQuantities(opData.Object.ID);
                    tsslStatus.Text = string.Empty;
                    ssOperations.Refresh();
                }
            }



            switch (opData.OperType)
            {
                case ECodeOperationType.IncomeErrorAccount:
                case ECodeOperationType.Verifying:
                case ECodeOperationType.Inventory:
                case ECodeOperationType.OrderExpense:
                    {
                        if (opData.Object == null || opData.Object.ID == 0)
                        {
                            AppLogs.MessageLog("Не выбран объект в операции.");
                            return false;
                        }

                        break;
                    }
                case ECodeOperationType.Transfer:
                case ECodeOperationType.Production:
                    {
                        if (opData.ObjectTransfer == null || opData.ObjectTransfer.ID == 0)
                        {
                            AppLogs.MessageLog(Resources.Lang.НеВыбранОбъектДляПеремещения);
                            ktbTransferObject.Focus();
                            return false;
                        }

                        break;
                    }
                default:
                    {
                        if (opData.Object == null || opData.Object.ID == 0)
                        {
                            AppLogs.MessageLog("Не выбран объект в операции.");
                            return false;
                        }

                        if (opData.Partner == null || opData.Partner.ID == 0)
                        {
                            AppLogs.MessageLog(Resources.Lang.НеВыбранПартнёрВОперации);
                            return false;
                        }

                        break;
                    }
            }



            foreach (Operation op in bsOpWithRules)
            {
                // Good?.ID is 0 for a row whose name was typed but never matched to a good. That
                // row blocks saving. A row with a blank name counts as an empty row and is skipped
                // without adding to the quantity total.
                if (op.Good?.ID == 0)
                {
                    if (!string.IsNullOrWhiteSpace(op.DisplayName))
                    {
                        AppLogs.MessageLog(string.Format(Resources.Lang.ПрисутствуетНеЗафиксированныйТоварПроведениеОперацииНеВозможно, op.DisplayName));
                        return false;
                    }

                    continue;
                }

                // Zero-quantity rows are allowed only for these four types. Of those, only
                // IncomeErrorAccount and InventoryRevizion may also have a zero total (see below).
                if (op.Quantity == 0)
                {
                    switch (opData.OperType)
                    {
                        case ECodeOperationType.IncomeErrorAccount:
                        case ECodeOperationType.Verifying:
                        case ECodeOperationType.Inventory:
                        case ECodeOperationType.OrderExpense:
                            {
                                break;
                            }
                        default:
                            {
                                AppLogs.MessageLog(Resources.Lang.ПрисутствуютТоварыСНулевымКоличествомПроведениеОперацииНеВозможно);
                                return false;
                            }
                    }
                }


                if (lFind)
                {
                    var store = opData.store.FirstOrDefault(s => s.GoodID == op.Good?.ID && s.AttributeID == op.AttributeID);

                    op.RealQuantity = store != null ? store.Quantity : 0;
                }


                //Если атрибут не выбран
                if (op.TypeID == (int)EGoodType.ТоварСХарактеристикой)
                {
                    if (op.AttributeID == 0 || op.AttributeID == -1)
                    {
                        AppLogs.MessageLog(Resources.Lang.ПрисутствуютТоварыУКоторыхНеВыбранаХарактеристикаПроведениеОперацииНеВозможно);
                        return false;
                    }
                }

                //Обработка исключительно для тех товаров кто при заполнении накладной, чеки Трех-тактных принтеров
                if (op.TypeID == (int)EGoodType.DoubleEntryServices)
                {
                    printData.IsExistServiceGoods = true;
                }




                // Stock limit applies only when negative stock is disabled, the document sign is
                // -1 (it takes goods off the object) and the row is not a double-entry service. A
                // good with no store record passes.
                if (!CurrentSettings_v2.QuantityMinus && GetSign.SignDoc(opData.TypeOperation, 2, 1) == -1 && op.TypeID != (int)EGoodType.DoubleEntryServices)
                {
                    GoodStore store = opData.store.FirstOrDefault(s => s.GoodID == op.Good?.ID && s.AttributeID == op.AttributeID);
                    if (store != null)
                    {
                        if (op.Quantity > store.Quantity)
                        {
                            AppLogs.MessageLog(Resources.Lang.ЗапрещеноПроводитьОперациюЕслиКоличествоТоваровНаОбъектеМеньшеКоличестваВОперации);
                            return false;
                        }
                    }
                }


                // Alcohol limit applies in country 0 even when QuantityMinus allows negative stock
                // for other goods. A good counts as alcohol when its SignAlcohol property equals
                // "1".
                if (CurrentSettings_v2.Country == 0)
                {
                    if (!CurrentSettings_v2.AlcoholMinus && GetSign.SignDoc(opData.TypeOperation, 2, 1) == -1)
                    {
                        if (TeltaRexData.GoodProperties.FirstOrDefault(p => p.GoodID == op.Good.ID && p.TypeID == (int)EPropertyType.GoodType && p.Value == 1.ToString()) != null)
                        {
                            GoodStore store = opData.store.FirstOrDefault(s => s.GoodID == op.Good?.ID && s.AttributeID == op.AttributeID);
                            if (store != null)
                            {
                                if (op.Quantity > store.Quantity)
                                {
                                    AppLogs.MessageLog(Resources.Lang.ЗапрещеноПроводитьОперациюДляАлкогольныхТоваровЕслиКоличествоТоваровНаОбъектеМеньшеКоличестваВОперации);
                                    return false;
                                }
                            }
                        }
                    }
                }

                sumAttribCount += op.Quantity;
            }

            // Commits and repaints so RealQuantity values set above are visible in the grid.
            bsOpWithRules.EndEdit();
            dgvOperation.Refresh();



            //Для оприходования можно проводить операции с нулевым количеством товаров
            if (sumAttribCount == 0)
            {
                switch (opData.TypeOperation)
                {
                    case (int)ECodeOperationType.IncomeErrorAccount:
                    case (int)ECodeOperationType.Inventory:
                        {

                            break;
                        }
                    default:
                        {
                            AppLogs.MessageLog(Resources.Lang.НулевыеКоличестваВОперацииСохранениеНеВозможно);
                            return false;
                        }
                }
            }

            return true;
        }




        private void tsbSaveApply_Click(object sender, EventArgs e)
        {
            // Double-click guard. While the flag is false, a click only waits 300 ms, sets it back
            // to true and returns without saving. It is cleared for the whole save, so a click
            // that arrives while dialogs below pump messages is swallowed. Every exit after
            // CheckOperation sets it to true again.
            if(!isSaveApplyClick)
            {
                Thread.Sleep(300);
                isSaveApplyClick = true;
                return;
            }
            isSaveApplyClick = false;

            if (dgvOperation.IsCurrentCellDirty)
            {
                // A half-typed cell value is discarded, not committed, so the checks below run on
                // values already in the row.
                dgvOperation.CancelEdit();
            }

            IsAutoSave = false;
            dgvOperation.EndEdit();
            bshgSaveApply.Enabled = ButtonEnabled.False;


            if (!CheckOperation())
            {
                bshgSaveApply.Enabled = ButtonEnabled.True;
                CancelPricesRules();
                IsAutoSave = true;
                isSaveApplyClick = true;
                return;
            }

            bool isSaveApply = SaveApply();

            // After a successful save the button keeps its disabled state, so the same document
            // cannot be saved twice from this form. Only a failed save enables it again.
            bshgSaveApply.Enabled = isSaveApply ? bshgSaveApply.Enabled : ButtonEnabled.True;
            CancelPricesRules();
            IsAutoSave = true;
            isSaveApplyClick = true;

            if (!isSaveApply)
            {
                return;
            }



            // Open document lists are only flagged here. They refresh themselves later.
            foreach (object ofrm in Application.OpenForms)
            {
                if (ofrm is FDocuments doc)
                {
                    doc.isNeedRefresh = true;
                }
            }



            if (!Configuration_v2.GetBool("CreateDocCopyInOperation", true))
            {
                return;
            }

            switch (MessageExtra.ShowQuestion(this, Resources.Lang.СоздатьНаОсновании + "?", string.Format(Resources.Lang.Операция01СохраненаУспешноЖелаетеСоздатьОперациюНаОснованииТекущей, Text, opData.backup.CurrentDoc),
                 Resources.Lang.Create, Resources.Lang.НаОснованииТекущегоДокументаМожноБудетСоздатьДругуюОперациюТипОперацииМожноБудетВыбрать, Resources.Lang.Нет, Resources.Lang.ЕслиПередумаетеОперациюМожноСоздатьИзМенеджераДокументовИлиИзОтчёта))
            {
                case DialogResult.Yes:
                    {
                        ApplicationLog.Add(Resources.Lang.ВыбраноСозданиеОперацииНаОснованииИзСамойОперации);
                        CreateDocCopy();
                        break;
                    }
            }
        }

        void CreateDocCopy()
        {
            // The new document is based on the backup, the state as saved, and the user may pick a
            // different operation type. Cancelling creates nothing.
            int opType = (int)opData.backup.OperType;
            using (FSelectObject f = new FSelectObject(new BindingSource { DataSource = OperationsTypes.GetRecords }, opType))
            {
                if (f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                opType = f.OperType;
            }

            FOperations f1 = new FOperations(dsGlobalData, opType, null, mainForm)
            {
                DocStatus = 0,
                IsDocСopy = true,
                Text = Resources.Translate_v2.Get(((ECodeOperationType)opType).ToString())
            };
            f1.opData.BaseOperType = (int)opData.backup.OperType;
            f1.opData.BaseDocNumber = opData.backup.CurrentDoc;
            // The copy starts with the base document's number and today's date.
            f1.opData.CurrentDoc = opData.backup.CurrentDoc;
            f1.opData.CurrentDocDate = DateTime.Now;
            f1.opData.MachineName = opData.backup.MachineName;
            f1.opData.Object = opData.backup.Object;
            f1.opData.Organization = opData.backup.Organization;

            if (mainForm == null)
            {
                return;
            }

            // Shown embedded as a page of the main form, not as a separate window.
            f1.TopLevel = false;
            f1.FormBorderStyle = FormBorderStyle.None;
            f1.Dock = DockStyle.Fill;
            f1.Visible = true;
            CommonUI.pageHandler(f1);
        }




        void CheckPartner(Partner_v3 partner)
        {

            // A null partner leaves the current partner and form unchanged.
            if (partner == null)
            {
                return;
            }

            opData.Partner = partner;
            

            //Переводим на новый шаблон
            partner.GetDebt(opData.TypeOperation, out string debt);
            llDebtSupplier.Visible = !string.IsNullOrWhiteSpace(debt);
            llDebtSupplier.Text = debt;


            //Если есть настройка Запрашивать атрибут компании для операции "Расходная"
            //Пока только для документов с типом "2"
            if (CurrentSettings_v2.IsSelectPropertyPartner && opData.OperType == ECodeOperationType.Debit)
            {
                using (FSelectPartnerProperty f = new FSelectPartnerProperty(opData))
                {
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        ktbDocInNote.Text = opData.DocInNote;
                        tsslSpecialText.Text = f.selecetedValue;

                        lblDocInNote.Visible = false; ktbDocInNote.Visible = false;
                    }
                }
            }

            // Goods are reloaded after every partner change.
            LoadGoods(null, false);
        }

        decimal CheckDiscount(Operation op, decimal CurrentDiscount = 0)
        {
            // Zero means no discount was passed, so the partner discount is used.
            if (CurrentDiscount == 0)
            {
                if (opData.Partner != null)
                {
                    CurrentDiscount = opData.Partner.Discount;
                }
            }

            if (opData.TypeOperation == (int)ECodeOperationType.Credit)
            {
                // For Credit the good's own margin wins when it is positive.
                if (op.Good.Margin > 0)
                {
                    return op.Good.Margin;
                }

                //Проверяем не равна ли входная цена ЗАКУПОЧНОЙ нулю (чтобы не возникло деления на ноль)
                if (op.PriceIn == 0)
                {
                    return 0;
                }

                // Markup in percent of the purchase price. Example: PriceIn 80, PriceOut 100 gives
                // (20 * 100) / 80 = 25. A partner discount of 30 would replace it with 30.
                decimal findDiscout = ((op.PriceOut - op.PriceIn) * 100) / op.PriceIn;

                if (CurrentDiscount > findDiscout)
                {
                    findDiscout = CurrentDiscount;
                }

                return findDiscout;
            }

            // For other types, a group listed in the comma-separated GoodsGroupsChangePrice
            // setting gets no discount. The group is read from the current row of
            // bsCurrentOperation, not from op.
            var changePriceGroups = CurrentSettings_v2.GoodsGroupsChangePrice.Split(',');

            foreach (string s in changePriceGroups)
            {
                if (s == ((Operation)bsCurrentOperation.Current).GroupID.ToString())
                {
                    return 0M;
                }
            }

            return CurrentDiscount;
        }

        bool AddMark(Item item, Operation op)
        {
            // Excise marks are handled only in country 0. Elsewhere every item is accepted.
            if (CurrentSettings_v2.Country != 0)
            {
                return true;
            }

            //Если акциз не определен то возвращает true
            if (item.Mark == null)
            {
                return true;
            }

            //Проверка существует ли для данного товара добавленная ранее марка на других строках операции
            if (methodsOperations.IsExistMarkCurrentOperation(bsCurrentOperation, item.Mark.Value))
            {
                AppLogs.MessageLog(string.Format(Resources.Lang.ТоварСТакойМаркойАкцизомУжеПрисутствуетВОперации, item.Mark.Value));
                return false;
            }

            //Проверка истории акциза
            if (Excises.CheckExcise(item.Mark.Value))
            {
                AppLogs.MessageLog(string.Format(Resources.Lang.ДаннаяМаркаАкцизУжеУчаствовалаВОперациях, item.Mark.Value));
            }

            if (op.Marks == null)
            {
                op.Marks = new List<ItemMark>();
            }
            op.Marks.Add(item.Mark);


            //Если операция - Инвентаризация и включена настройка для приведения состояния акцизов к состоянию 4-Инвентаризация
            if (opData.OperType == ECodeOperationType.Inventory && chbMarksInventory.Checked)
            {
                Excises.UpdateExciseStatus(item.Mark.Value, (int)EStatusExcise.InventoryRevision, opData.Object.ID);
                ApplicationLog.AddRecord(string.Format(Resources.Lang.ИзмененоСостоянияНаДляМарки, (int)EStatusExcise.InventoryRevision, item.Mark.Value));
            }
            return true;
        }

        #endregion
    }
}
