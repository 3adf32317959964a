using AForge.Video.DirectShow;
using DataGridViewAutoFilter;
using FastColoredTextBoxNS;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Newtonsoft.Json;
using Ookii.Dialogs.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Transactions;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    ///     Функционал документов.
    /// </summary>
    public partial class FOperations
        : Form
    {
        /// <summary>
        ///     Пересчёт цен.
        /// </summary>
        /// <param name="bsOperations">Связывание данных выбранного документа.</param>
        /// <param name="op">Товар на основании которого происходит расчет.</param>
        private void CalculateDifferentPrice(BindingSource bsOperations = null, Operation op = null)
        {
            if (dgvOperation.CurrentCell == null)
            {
                return;
            }

            var colInd = dgvOperation.CurrentCell.ColumnIndex;
            var rowInd = dgvOperation.CurrentCell.RowIndex;

            // A new document takes no recalculation. The cell indexes are read before this check
            // but are not used after it.
            if (IsNewOperation)
            {
                return;
            }

            // With no binding source given, the current document's rows are used.
            bsOperations = bsOperations == null
                ? bsCurrentOperation
                : bsOperations;

            if (op == null)
            {
                op = (Operation)bsOperations.Current;
            }

            // Rows without a good, or with good ID 0, are left untouched.
            if (op == null || op.Good == null || op.Good.ID == 0)
            {
                return;
            }

            // The edited column is found by comparing column indexes in the current row. Only one
            // of these four branches runs. The operation-type switch below may then overwrite the
            // values it set.
            if (dgvOperation["PriceIn", rowInd].ColumnIndex == colInd)
            {
                op.VatIn = methodsOperations.CalcVatInSum(bsOperations);
            }
            else if (dgvOperation["PriceOut", rowInd].ColumnIndex == colInd)
            {
                op.VatOut = methodsOperations.CalcVatOutSum(bsOperations);
            }

            else if (dgvOperation["VatIn", rowInd].ColumnIndex == colInd)
            {
                // The VatIn value is grossed up by the VAT rate of its group. For example, VatIn
                // 100 at a rate of 20 gives PriceIn 120.
                op.PriceIn = op.VatIn + (op.VatIn * op.VatInGroup.VatValue / 100);
            }
            else if (dgvOperation["VatOut", rowInd].ColumnIndex == colInd)
            {
                op.PriceOut = op.VatOut + (op.VatOut * op.VatOutGroup.VatValue / 100);
            }

            switch ((ECodeOperationType)opData.TypeOperation)
            {
                case ECodeOperationType.Purchase:
                    {
                        if (dgvOperation["GoodVatTotal", rowInd].ColumnIndex == colInd &&
                            op.Quantity > 0)
                        {
                            // Both per-unit values come from the row total. For example,
                            // GoodVatTotal 1000, Quantity 4 and rate 20 give VatIn 250 and PriceIn
                            // 300. The Quantity > 0 check keeps this from dividing by zero.
                            op.VatIn = op.GoodVatTotal / op.Quantity;
                            op.PriceIn = (op.GoodVatTotal + (op.GoodVatTotal * op.VatInGroup.VatValue / 100)) / op.Quantity;
                            // Discount is the markup of PriceOut over PriceIn in percent. For
                            // example, PriceOut 360 and PriceIn 300 give 20. A PriceIn of zero
                            // yields 0 instead of a division by zero.
                            op.Discount = op.PriceIn > 0 ? ((op.PriceOut - op.PriceIn) * 100) / op.PriceIn : 0;
                        }
                        else if (dgvOperation["GoodTotal", rowInd].ColumnIndex == colInd &&
                                 op.Quantity > 0)
                        {
                            op.PriceIn = op.GoodTotal / op.Quantity;
                            op.VatIn = MethodsOperations.CalcVat(op.GoodTotal, op.VatInGroup.VatValue) / op.Quantity;
                            op.Discount = op.PriceIn > 0 ? ((op.PriceOut - op.PriceIn) * 100) / op.PriceIn : 0;
                        }
                        else if (dgvOperation["Discount", rowInd].ColumnIndex == colInd)
                        {
                            if (op.Discount == 0)
                            {
                                // A zero discount makes the out price equal the in price. When
                                // PriceIn is zero, the existing PriceOut is kept.
                                op.PriceOut = op.PriceIn > 0 ? op.PriceIn : op.PriceOut;
                            }
                            else
                            {
                                // This is the reverse of the markup formula, rounded to 2 places.
                                // For example, PriceIn 300 with Discount 20 gives PriceOut 360.00.
                                op.PriceOut = Math.Round(op.PriceIn + ((op.PriceIn / 100) * op.Discount), 2);
                            }

                            // VatOut must be recomputed after PriceOut is set here, or it keeps
                            // the value from the old price.
                            op.VatOut = methodsOperations.CalcVatOutSum(bsOperations);
                        }
                        else if (op.Discount > 0)
                        {
                            // Another field of a discounted row was edited. The discount is first
                            // rederived from the current prices, and then PriceOut is rebuilt from
                            // it. The round trip rounds PriceOut to 2 places.
                            op.Discount = op.PriceIn > 0 ? ((op.PriceOut - op.PriceIn) * 100) / op.PriceIn : 0;
                            op.PriceOut = Math.Round(op.PriceIn + ((op.PriceIn / 100) * op.Discount), 2);
                        }
                        else
                        {
                            op.Discount = op.PriceIn > 0 ? ((op.PriceOut - op.PriceIn) * 100) / op.PriceIn : 0;
                        }
                    }

                    break;
                case ECodeOperationType.WriteOff:
                case ECodeOperationType.Production:
                case ECodeOperationType.Cutting:
                case ECodeOperationType.Assembly:
                    // These types derive only the in prices from the totals, and only for rows
                    // without a discount.
                    if (dgvOperation["GoodVatTotal", rowInd].ColumnIndex == colInd &&
                        op.Quantity > 0 && op.Discount == 0)
                    {
                        op.VatIn = op.GoodVatTotal / op.Quantity;
                        op.PriceIn = (op.GoodVatTotal + (op.GoodVatTotal * op.VatInGroup.VatValue / 100)) / op.Quantity;
                    }
                    else if (dgvOperation["GoodTotal", rowInd].ColumnIndex == colInd && op.Quantity > 0 && op.Discount == 0)
                    {
                        op.PriceIn = op.GoodTotal / op.Quantity;
                        op.VatIn = MethodsOperations.CalcVat(op.GoodTotal, op.VatInGroup.VatValue) / op.Quantity;
                    }

                    break;
                // Inventory rows get no price derivation from totals.
                case ECodeOperationType.Inventory:
                        break;
                default:
                    {
                        // Other types derive the out prices and VatOut from the totals, using the
                        // out VAT group.
                        if (dgvOperation["GoodVatTotal", rowInd].ColumnIndex == colInd &&
                            op.Quantity > 0 && op.Discount == 0)
                        {
                            op.VatOut = op.GoodVatTotal / op.Quantity;
                            op.PriceOut = (op.GoodVatTotal + (op.GoodVatTotal * op.VatOutGroup.VatValue / 100)) / op.Quantity;
                        }
                        else if (dgvOperation["GoodTotal", rowInd].ColumnIndex == colInd &&
                                 op.Quantity > 0 && op.Discount == 0)
                        {
                            op.PriceOut = op.GoodTotal / op.Quantity;
                            op.VatOut = MethodsOperations.CalcVat(op.GoodTotal, op.VatOutGroup.VatValue) / op.Quantity;
                        }
                    }

                    break;
            }

            // Margin is taken only after all prices above are settled, and before the row totals
            // that may use it.
            op.GoodMargin = CalcMargin(op);

            CalcTotalRow(bsOperations, op);

            //Пересчитываем автокомплектующие при смене количества
            if (dgvOperation["Quantity", rowInd].ColumnIndex == colInd)
            {
                FillCuttingComponents(op);
                FillComponents(op);
            }

            CheckRow();
        }

        //Окончание редактирования ячейки
        private void dgvOperation_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // While the price-rules view is shown, edits cause no recalculation.
            if (chbViewPricesRules.Checked)
            {
                return;
            }

            CalculateDifferentPrice();

            // The special price calculation opens after the row has already been recalculated.
            if (dgvOperation["PriceFirstSupplier", e.RowIndex].ColumnIndex == e.ColumnIndex)
            {
                OpenCalcPriceSpecial();
            }
        }

        //Отмена выделения при потере фокуса
        private void dgvOperation_Leave(object sender, EventArgs e)
        {
            dgvOperation.ClearSelection();
        }

        /// <summary>
        /// This saves the rows as a draft. On failure it returns false and clears the working table
        /// and print items, so no partial rows remain.
        /// </summary>
        private bool SaveOperation()
        {
            // Any rows left in the working table from an earlier pass are cleared so they do not
            // mix into this draft.
            dtOperations.Rows.Clear();
            opData.PrintItems.Clear();

            opData.CurrentDocDate = dtpDateOperation.Value;

            decimal total = 0;

            opData.Note = ktbNote.Text;

            opData.DocInNote = ktbDocInNote.Text;

            opData.DocInDate = kdtpDocInDate.Value;

            OperationHelper helper = new OperationHelper(dtOperations)
                .Init(opData.OperType, opData, opData.CurrentDoc, EDocStatusType.Draft);

            List<int> draftIds = default;

            foreach (Operation op in bsCurrentOperation)
            {
                // Skip rows without a good and quantity
                if (op.Good?.ID == 0 && op.Quantity == 0)
                {
                    continue;
                }

                // Add operation rows based on operation type
                switch (opData.OperType)
                {
                    case ECodeOperationType.Purchase:
                        helper.AddRowPurchase(op, opData.Note);
                        break;
                    case ECodeOperationType.Inventory:
                        // Inventory writes two rows per line: the real quantity with the flag true
                        // and the counted quantity with the flag false.
                        helper.AddRowInventory(op, op.RealQuantity, opData.Note, true);
                        helper.AddRowInventory(op, op.Quantity, opData.Note, false);
                        break;
                    case ECodeOperationType.Transfer:
                        // An internal move writes one row for the source object and one, flagged
                        // false, for the transfer object.
                        helper.AddRowTransfer(op, opData.Object.ID, opData.Note);
                        helper.AddRowTransfer(op, opData.ObjectTransfer.ID, opData.Note, false);
                        break;
                    case ECodeOperationType.Sale:
                        // The total is passed by reference and accumulates across all sale rows.
                        helper.AddRowSale(op, ref total, opData.Note);
                        break;
                    case ECodeOperationType.RefundClient:
                        helper.AddRowRefundClient(op, ref total, opData.Note);
                        break;
                    case ECodeOperationType.Cutting:
                        helper.AddRowCutting(op, opData.Note);
                        break;
                    default:
                        helper.AddRow(op, opData.Note);
                        break;
                }
            }

            ////Комплектующие для создания
            if (opData.OperType == ECodeOperationType.Cutting)
            {
                foreach (Operation op in bsSubOperation)
                {
                    helper.AddRowCutting(op, opData.Note, true);
                }
            }

            DocStatus = 2;

            // Existing draft IDs are read before saving, so they can be removed once the new draft
            // is stored. If this lookup fails, nothing is saved.
            if (!Operations.GetDraftsID(opData, ref draftIds))
            {
                //Очистка данных по текущему документу с хранящейся информацией в таблице
                dtOperations.Rows.Clear();

                opData.PrintItems.Clear();

                return false;
            }

            if (!helper.Save())
            {
                //Очистка данных по текущему документу с хранящейся информацией в таблице
                dtOperations.Rows.Clear();

                opData.PrintItems.Clear();

                return false;
            }

            //Удаление черновиков
            if (draftIds.Count > 0)
            {
                // The old drafts are deleted only after a successful save, so a failed save keeps
                // them.
                Operations.DeleteDrafts(opData, draftIds);
            }

            //Добавление записи в лог
            ApplicationLog.Add(Lang.ДокументДляОбъектаСохраненБезПроведенияЧерновик
                , this.opData.CurrentDoc, Text, opData.Object?.DisplayName);

            //Очистка данных по текущему документу с хранящейся информацией в таблице
            dtOperations.Rows.Clear();

            return true;
        }

        /// <summary>
        ///     Очистка данных по текущему документу.
        /// </summary>
        private void ClearOperation()
        {
            // This resets the form to an empty document with a single blank row.
            Tag = null;

            dtpDateOperation.Enabled = false;
            dgvOperation.Enabled = false;

            bsSubOperation.Clear();
            PreparingPanelOptions(false);
            PreparingDataCutting();

            bsCurrentOperation.Clear();
            // AddNew followed by EndEdit leaves one committed empty row for the grid to edit.
            bsCurrentOperation.AddNew();
            bsCurrentOperation.EndEdit();
            bsCurrentOperation.Position = 1;

            // Defaults are restored before the object check, so the currency used for the footer
            // labels below comes from these defaults.
            opData.SetDefaultValue();

            // The object is kept when the active user has a bound object. It is cleared only when
            // that user's ObjectID is 0.
            if (CurrentSettings_v2.ActiveUser.ObjectID == 0)
            {
                opData.Object = null;
                ktbObject.Clear();
                ktbOrganization.Clear();
            }

            bshgSave.Enabled = ButtonEnabled.False;
            bshgSaveApply.Enabled = ButtonEnabled.False;

            chbViewPricesRules.Enabled = false;
            bshgCalcPrice.Enabled = ButtonEnabled.False;

            ktbTransferObject.Clear();
            ktbPartner.Clear();
            ktbUser.Clear();
            ktbDocInNote.Clear();
            kdtpDocInDate.Value = DateTime.Now;
            dtpDateOperation.Value = DateTime.Now;
            ktbNote.Clear();

            dgvOperation.ClearSelection();
            opData.PrintItems.Clear();
            dtOperations.Rows.Clear();
            printData.Clear();

            IsDocСopy = false;
            
            DocStatus = 0;

            machineName = string.Empty;

            DraftDocPaySum = 0;

            LoadDataLockedObject();

            // The price-rules view is cancelled when it was left open, so the next document starts
            // without it.
            if (chbViewPricesRules.Checked)
            {
                CancelPricesRules();
            }

            ChangeFocusControl();

            bshgOpRowCount.Text      = string.Format(Lang.СтрокКолВо, 0);
            bshgOpQuantity.Text      = string.Format(Lang.КоличествЗначение, 0);
            bshgOpTotalPriceIn.Text  = string.Format(Lang.СуммаПриходныеЗначение, 0);
            bshgOpTotalPriceOut.Text = string.Format(Lang.СуммаПродажныеЗначение, 0);
            bshgOpTotalMargin.Text = Lang.Маржа + ": 0.00";

            // The component footer copies the main footer texts, so it must come after they are
            // zeroed.
            bshgSubOpRowCount.Text      = bshgOpRowCount.Text;
            bshgSubOpQuantity.Text      = bshgOpQuantity.Text;
            bshgSubOpTotalPriceIn.Text  = bshgOpTotalPriceIn.Text;
            bshgSubOpTotalPriceOut.Text = bshgOpTotalPriceOut.Text;
            bshgSubOpTotalMargin.Text = bshgOpTotalMargin.Text;

            lblTotalNotVat.Text = string.Format("Сумма: {0:0.00} {1}", 0, opData.Currency.CodeISO);
            lblTotalVat.Text    = string.Format("НДС: {0:0.00} {1}", 0, opData.Currency.CodeISO);
            lblTotal.Text       = string.Format("Итого: {0:0.00} {1}", 0, opData.Currency.CodeISO);
        }

        /// <summary>
        ///     Сохранение данных в таблице текущего документа.
        /// </summary>
        /// <returns>
        ///     Номер документа.
        /// </returns>
        private int OperationDataCollection()
        {
            // The flag is reset here because ReceiptPrintItem.Add may set it through the reference
            // for any row.
            opData.IsNotPrintGood = false;

            decimal total = 0;

            opData.CurrentDocDate = dtpDateOperation.Value;

            opData.Note = ktbNote.Text;

            opData.DocInNote = ktbDocInNote.Text;

            opData.DocInDate = kdtpDocInDate.Value;

            // This view over the working table is used to find inventory rows already added for
            // the same good and attribute.
            var bsInv = new BindingSource {DataSource = dtOperations};

            printData.Clear();
            // Stock quantities are loaded only when PriceInMethod is 1. Otherwise CalcPriceIn
            // receives null.
            allStore = CurrentSettings_v2.PriceInMethod == 1
                ? GoodStore.GetQuantities(0)
                : null;
            // The parent document is set before Init. It reads opData.Object.DocPrefix, so the
            // object must be set before this point.
            OperationHelper helper = new OperationHelper(dtOperations)
                .WithParentDoc(opData.BaseOperType, opData.Object.DocPrefix, opData.BaseDocNumber)
                .Init(opData.OperType, opData, opData.CurrentDoc, EDocStatusType.Pay);
            //Цикл сохранения данных
            foreach (Operation op in bsOpWithRules)
            {
                // Unlike the draft save, a row with good ID 0 is skipped whatever its quantity.
                if (op.Good?.ID == 0)
                {
                    continue;
                }

                decimal priceIn = 0;

                switch (opData.OperType)
                {
                    case ECodeOperationType.Purchase:
                    {
                        // Purchase prices are changed when the checkbox is ticked or when it is
                        // hidden.
                        if (chbChangePrice.Checked || !chbChangePrice.Visible)
                        {
                            if (op.PricesForChange.Count > 0)
                            {
                                // Explicit per-group prices are written first, before the in price
                                // below.
                                op.PricesForChange.ForEach(pr =>
                                    Price_v3.ChangePrice(
                                                         op.Good.ID,
                                                         pr.Price,
                                                         pr.PriceGroupID,
                                                         -1, 
                                                         "", 
                                                         op.Attribute.ID)
                                                         );
                            }

                            // The in price is written only when PriceIn differs from its unedited
                            // value.
                            if (op.PriceIn != op.PriceInNotEdit)
                            {
                                // For a currency whose ID is not 1, the price is multiplied by the
                                // currency value. For example, 10 at a value of 3.2 gives 32.
                                priceIn = opData.Currency.ID == 1
                                    ? Price_v3.CalcPriceIn(op, allStore)
                                    : Price_v3.CalcPriceIn(op, allStore) * opData.Currency.Value;

                                // Only TypeID 2 writes the price at the attribute level. TypeID 1
                                // and 5 also update recipe prices.
                                if (op.Good.TypeID == 2)
                                {
                                    Price_v3.ChangePrice(
                                                         op.Good.ID, 
                                                         priceIn,
                                                         1,
                                                         -1,
                                                         "",
                                                         op.Attribute.ID);
                                }
                                else if (op.Good.TypeID == 1 || op.Good.TypeID == 5)
                                {
                                    Price_v3.ChangePrice(
                                                         op.Good.ID, 
                                                         priceIn, 
                                                         1, 
                                                         -1,
                                                         "",
                                                         0);

                                    Price_v3.ChangePriceRecipe(op, allStore);
                                }
                                else
                                {
                                    Price_v3.ChangePrice(
                                                         op.Good.ID,
                                                         priceIn,
                                                         1,
                                                         -1,
                                                         "",
                                                         0
                                                        );
                                }
                            }

                            // Price group 1 is written from priceIn above, so PriceOut goes only
                            // to another group.
                            if (opData.PriceGroupID != 1)
                            {
                                var priceOut = opData.Currency.ID == 1
                                    ? op.PriceOut
                                    : op.PriceOut * opData.Currency.Value;

                                // The converted out price is compared with the unedited value, so
                                // an unchanged price is not written again.
                                if (priceOut != op.PriceOutNotEdit)
                                {
                                    if (op.Good.TypeID == 2)
                                    {
                                        Price_v3.ChangePrice(
                                                             op.Good.ID, 
                                                             priceOut,
                                                             opData.PriceGroupID, 
                                                             -1, 
                                                             "",
                                                             op.Attribute.ID);
                                    }
                                    else
                                    {
                                        Price_v3.ChangePrice(
                                                             op.Good.ID, 
                                                             priceOut, 
                                                             opData.PriceGroupID, 
                                                             -1,
                                                             "",
                                                             0);
                                    }
                                }
                            }
                        }

                        // The purchase row is added after the price updates for this line.
                        helper.AddRowPurchase(op, opData.Note);
                        printData.Operations.Add(op);
                        break;
                    }
                    case ECodeOperationType.RefundSupplier:
                    {
                        if (op.PriceIn != op.PriceInNotEdit)
                        {
                            priceIn = opData.Currency.ID == 1
                                ? Price_v3.CalcPriceIn(op, allStore)
                                : Price_v3.CalcPriceIn(op, allStore) * opData.Currency.Value;

                            Price_v3.ChangePrice(op.Good.ID, priceIn, 1, -1, "", 0);
                        }

                        methodsOperations.AddRowProduction(opData, dtOperations, op.Good, op, helper.DocNumber, printData, false);
                            printData.Operations.Add(op);
                        break;
                    }
                    case ECodeOperationType.Inventory:
                        {
                            // Inventory changes prices only when the checkbox is ticked, whether
                            // or not it is visible.
                            if (chbChangePrice.Checked)
                            {
                                if (op.PriceIn != op.PriceInNotEdit)
                                {
                                    priceIn = opData.Currency.ID == 1
                                        ? Price_v3.CalcPriceIn(op, allStore)
                                        : Price_v3.CalcPriceIn(op, allStore) * opData.Currency.Value;

                                    Price_v3.ChangePrice(op.Good.ID, priceIn, 1, -1, "", 0);

                                    if (op.Good.TypeID == 2)
                                    {
                                        Price_v3.ChangePrice(op.Good.ID, priceIn, 1, -1, "",
                                                             op.Attribute.ID);
                                    }
                                    else if (op.Good.TypeID == 1 || op.Good.TypeID == 5)
                                    {
                                        Price_v3.ChangePriceRecipe(op, allStore);
                                    }
                                }

                                if (opData.PriceGroupID != 1 && op.PriceOut != op.PriceOutNotEdit)
                                {
                                    if (op.Good.TypeID == 2)
                                    {
                                        Price_v3.ChangePrice(op.Good.ID, opData.Currency.ID == 1 ? op.PriceOut : op.PriceOut * opData.Currency.Value,
                                                             opData.PriceGroupID, -1, "",
                                                             op.Attribute.ID);
                                    }
                                    else
                                    {
                                        Price_v3.ChangePrice(op.Good.ID, opData.Currency.ID == 1 ? op.PriceOut : op.PriceOut * opData.Currency.Value,
                                                             opData.PriceGroupID, -1, "",
                                                             0);
                                    }
                                }
                            }

                            // The filter finds the Sign = 1 row already written for this good and
                            // attribute. Repeated lines of one good are merged into it.
                            bsInv.Filter = $"GoodID = {op.Good?.ID} AND AttributeID = {op.AttributeID} AND Sign = 1";

                            // The first line of a good writes the real-quantity and
                            // counted-quantity rows, each with its own print copy and sign.
                            if (bsInv.Count == 0)
                            {
                                helper.AddRowInventory(
                                    op,
                                    op.RealQuantity,
                                    opData.Note,
                                    true
                                );

                                // A deep clone lets the print quantity and sign change without
                                // touching the row being posted.
                                Operation printOperation =
                                    Serializing_v2.GetDeepClone<Operation>(op);

                                printOperation.Quantity = op.RealQuantity;

                                printOperation.Sign =
                                    GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID);

                                printData.Operations.Add(printOperation);

                                helper.AddRowInventory(
                                    op,
                                    op.Quantity,
                                    opData.Note,
                                    false
                                );

                                printOperation =
                                    Serializing_v2.GetDeepClone<Operation>(op);

                                printOperation.Quantity = op.Quantity;

                                printOperation.Sign =
                                    GetSign.SignDoc(opData.TypeOperation, 2, op.TypeID);

                                printData.Operations.Add(printOperation);
                            }
                            else
                            {
                                ((DataRowView)bsInv.Current)["Quantity"]
                                    = Convert.ToDecimal(((DataRowView)bsInv.Current)["Quantity"])
                                      + op.Quantity;

                                // This relies on a print entry with Sign +1 for this good and
                                // attribute already being there.
                                printData.Operations.FirstOrDefault(o => o.Good.ID     == op.Good.ID &&
                                                                         o.AttributeID == op.AttributeID &&
                                                                         o.Sign        == +1)
                                         .Quantity += op.Quantity;
                            }
                        } break;
                    case ECodeOperationType.Transfer:
                            //Приход
                        helper.AddRowTransfer(op, opData.Object.ID, opData.Note);

                        // The incoming side is signed by the document's own type. The outgoing
                        // side below uses SignDoc with type 8.
                        Operation printOperationInMoveInside =
                            Serializing_v2.GetDeepClone<Operation>(op);
                            printOperationInMoveInside.Sign = 
                                GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID);

                            printData.Operations.Add(printOperationInMoveInside);

                           //Расход
                            helper.AddRowTransfer(op, opData.ObjectTransfer.ID, opData.Note, false);

                            Operation printOperationOutMoveInside =
                                Serializing_v2.GetDeepClone<Operation>(op);
                            printOperationOutMoveInside.Sign =
                                GetSign.SignDoc(8, 2, op.TypeID);

                            printData.Operations.Add(printOperationOutMoveInside);
                            break;

                        case ECodeOperationType.PriceChange:
                            // A row for price group 1 is written only when the in price changed.
                            // Its print copy carries Sign 0 and no out price.
                            if (op.PriceIn != op.PriceInNotEdit)
                            {
                                priceIn = opData.Currency.ID == 1
                                    ? Price_v3.CalcPriceIn(op, allStore)
                                    : Price_v3.CalcPriceIn(op, allStore) * opData.Currency.Value;

                                Price_v3.ChangePrice(op.Good.ID, priceIn, 1, -1, "", 0);

                                if (op.Good.TypeID == 2)
                                {
                                    Price_v3.ChangePrice(op.Good.ID, priceIn, 1, -1, "", op.Attribute.ID);
                                }

                                helper.AddRowPriceChange(op, 1, quantity: op.RealQuantity,
                                                         note: Text + ", ЦГ: 1");

                                Operation printOperation = Serializing_v2.GetDeepClone<Operation>(op);
                                printOperation.Sign = 0;
                                printOperation.PriceOut = 0;
                                printOperation.PriceOutNotEdit = printOperation.PriceInNotEdit;
                                printOperation.Note = Text + ", " + Lang.ЦГ + ": 1";
                                printData.Operations.Add(printOperation);
                            }

                            if (opData.PriceGroupID != 1)
                            {
                                var priceOut = opData.Currency.ID == 1
                                    ? op.PriceOut
                                    : op.PriceOut * opData.Currency.Value;

                                if (priceOut != op.PriceOutNotEdit)
                                {
                                    if (op.Good.TypeID == 2)
                                    {
                                        Price_v3.ChangePrice(op.Good.ID,
                                                             priceOut,
                                                             opData.PriceGroupID,
                                                             -1, "",
                                                             op.Attribute.ID);
                                    }
                                    else
                                    {
                                        Price_v3.ChangePrice(op.Good.ID,
                                                             priceOut,
                                                             opData.PriceGroupID,
                                                             -1, "",
                                                             0);
                                    }
                                }
                            }

                            // A row for the selected price group is added for every line, whether
                            // or not a price changed.
                            helper.AddRowPriceChange(op, opData.PriceGroupID, quantity: op.RealQuantity,
                                                     note: $"{Text}, ЦГ: {opData.PriceGroupID}");

                            // The print copy of the group row zeroes PriceIn, so the printout
                            // shows only the out price.
                            Operation printOperation2 = Serializing_v2.GetDeepClone<Operation>(op);
                            printOperation2.Sign = 0;
                            printOperation2.PriceIn = 0;
                            printOperation2.Note = $"{Text}, ЦГ: {opData.PriceGroupID}";
                            printData.Operations.Add(printOperation2);
                            break;
                        case ECodeOperationType.Sale:
                            // Production rows are written before the sale row, with the same
                            // document number.
                            methodsOperations.AddRowProduction(opData, dtOperations, op.Good, op, helper.DocNumber, printData, false);
                            
                            helper.AddRowSale(op, ref total, opData.Note);
                            printData.Operations.Add(op);
                            break;

                    case ECodeOperationType.RefundClient:
                            helper.AddRowRefundClient(op, ref total, opData.Note);
                            printData.Operations.Add(op);
                            break;

                        case ECodeOperationType.Cutting:
                            helper.AddRowCutting(op, opData.Note);
                            printData.Operations.Add(op);
                            break;

                        default:
                            helper.AddRow(op, opData.Note);
                            printData.Operations.Add(op);
                            break;
                }

                // This runs for every posted line, whatever its type.
                OperationAlcohol.UpdateAlcoholQuantity(opData, op);

                ReceiptPrintItem.Add(opData, op, ref opData.IsNotPrintGood);

                // Each good is listed only once in the print data, keyed by ID.
                if (printData.Goods
                             .FirstOrDefault(g => g.ID == op.Good.ID)
                    == null)
                {
                    printData.Goods.Add(op.Good);
                }
            }

            //Комплектующие для создания
            if (opData.OperType == ECodeOperationType.Cutting)
            {
                // Cutting components follow the main rows. Those with good ID 0 are skipped.
                foreach (Operation op in bsSubOperation)
                {
                    if (op.Good?.ID == 0)
                    {
                        continue;
                    }

                    helper.AddRowCutting(op, opData.Note, true);
                    printData.Operations.Add(op);

                    if (printData.Goods
                                 .FirstOrDefault(g => g.ID == op.Good.ID)
                        == null)
                    {
                        printData.Goods.Add(op.Good);
                    }
                }
            }

            // Full inventory is done after all lines, so it sees every row already merged.
            FullInventory(bsInv, printData, helper.DocNumber);

            bsInv.EndEdit();

            // The price change operation comes after the rows, with the total they accumulated.
            AddPriceChangeOperation(helper.DocNumber, ref total);

            printData.Partners.Add(opData.Partner);
            printData.Objects.Add(opData.Object);
            // The document's object is added both as an object and as the transfer source.
            printData.ObjectsTransferOut.Add(opData.Object);

            // The transfer object and its organization are added only when a transfer object is
            // set.
            if (opData.ObjectTransfer is not null)
            {
                printData.Objects.Add(opData.ObjectTransfer);
                printData.ObjectsTransferIn.Add(opData.ObjectTransfer);
                
                var orgTransfer = TeltaRexData.Organizations
                                            .FirstOrDefault(
                                            o => o.ID == opData.ObjectTransfer.OrganizationID
                                            );

                printData.Organizations.Add(orgTransfer);
            }

            printData.Organizations.Add((Organization_v3)opData.Organization);

            // All users and VAT groups are copied into the print data.
            printData.Users.AddRange(TeltaRexData.Users.ToList());
            
            printData.VATs.AddRange(TeltaRexData.VATs.ToList());

            return helper.DocNumber;
        }
    }
}
