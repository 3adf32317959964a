/*
 * Handles row arithmetic and saving for the operations form. When a grid cell finishes editing,
 * CalculateDifferentPrice reconciles the current row's prices, VAT amounts, totals and Discount
 * according to the edited column and the operation type, then calls CalcTotalRow to rebuild the
 * row totals. SaveOperation turns the rows of bsCurrentOperation, plus bsSubOperation for
 * Передача, into rows of dtOperations. It collects existing draft IDs, writes the new rows through
 * Operations.NewOperation and only then deletes those drafts. ClearOperation resets the controls,
 * the binding sources, opData and the status labels for a new document.
 */
using LormeVan.TeltaRex.FormsOperations;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Krypton.Navigator;
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.Methods;

namespace LormeVan.TeltaRex.FormsOperations
{
    public partial class FOperations : Form
    {

        #region ###########################################Методы и события###########################################

        #region ###Методы###

        /// <summary>
        /// Recomputes GoodAnotherTotal, GoodVatTotal and GoodTotal of one row through
        /// CalcTotalWithDiscount from its unit values, Discount and Quantity. opData.TypeOperation
        /// decides which price feeds which total: incoming types take GoodTotal from PriceIn, while
        /// the default case takes it from PriceOut. Both arguments are optional and fall back to
        /// bsCurrentOperation and its current item.
        /// </summary>
        private void CalcTotalRow(BindingSource bsOperations = null, Operation op = null)
        {
            if (bsOperations == null)
                bsOperations = bsCurrentOperation;

            // This check applies even when op is passed in, so an explicit row is ignored while
            // the binding source has no current item.
            if (bsOperations.Current == null)
                return;

            if (op == null)
                op = (Operation) bsOperations.Current;

            switch (opData.TypeOperation)
            {
                case (int) ECodeOperationType.Purchase:
                case (int) ECodeOperationType.RefundClient:
                case (int) ECodeOperationType.Оприходование:
                {
                    // Purchase ignores the row's Discount, because for that type
                    // CalculateDifferentPrice fills Discount with the percentage by which PriceOut
                    // exceeds PriceIn.
                    var tmpDiscount = opData.TypeOperation == (int) ECodeOperationType.Purchase ? 0 : op.Discount;
                    op.GoodAnotherTotal =
                        methodsOperations.CalcTotalWithDiscount(op.PriceOut, tmpDiscount, op.Quantity);
                    op.GoodVatTotal = methodsOperations.CalcTotalWithDiscount(op.VatIn, tmpDiscount,
                        op.Quantity);
                    op.GoodTotal = methodsOperations.CalcTotalWithDiscount(op.PriceIn, tmpDiscount,
                        op.Quantity);
                }
                    break;
                case (int) ECodeOperationType.Inventory:
                {
                    // Inventory totals are valued on Quantity minus RealQuantity rounded to three
                    // decimals. For example, Quantity 10 and RealQuantity 7.2504 give 2.750. The
                    // comparison uses the same rounding, so a RealQuantity of 9.9996 counts as
                    // matching 10.
                    if (op.Quantity != Math.Round(op.RealQuantity, 3))
                    {
                        // An InventoryPrice setting of 0 puts the sale price into GoodAnotherTotal
                        // and the purchase figures into GoodTotal and GoodVatTotal. Any other
                        // value swaps them, so GoodTotal uses PriceOut and GoodVatTotal uses
                        // VatOut.
                        if (CurrentSettings_v2.InventoryPrice == 0)
                        {
                            op.GoodAnotherTotal =
                                methodsOperations.CalcTotalWithDiscount(op.PriceOut, 0,
                                    op.Quantity - Math.Round(op.RealQuantity, 3));
                            op.GoodVatTotal =
                                methodsOperations.CalcTotalWithDiscount(op.VatIn, 0,
                                    op.Quantity - Math.Round(op.RealQuantity, 3));
                            op.GoodTotal =
                                methodsOperations.CalcTotalWithDiscount(op.PriceIn, 0,
                                    op.Quantity - Math.Round(op.RealQuantity, 3));
                        }
                        else
                        {
                            op.GoodAnotherTotal =
                                methodsOperations.CalcTotalWithDiscount(op.PriceIn, 0,
                                    op.Quantity - Math.Round(op.RealQuantity, 3));
                            op.GoodVatTotal =
                                methodsOperations.CalcTotalWithDiscount(op.VatOut, 0,
                                    op.Quantity - Math.Round(op.RealQuantity, 3));
                            op.GoodTotal = methodsOperations.CalcTotalWithDiscount(op.PriceOut, 0,
                                op.Quantity - Math.Round(op.RealQuantity, 3));
                        }
                    }
                    else
                    {
                        // All totals are cleared when the quantity matches.
                        op.GoodAnotherTotal = 0;
                        op.GoodVatTotal = 0;
                        op.GoodTotal = 0;
                    }
                }
                    break;
                case (int) ECodeOperationType.RefundSupplier:
                case (int) ECodeOperationType.Waste:
                case (int) ECodeOperationType.Выдачадагента:
                {
                    // RefundSupplier, Waste and Выдачадагента value the row at purchase prices, as
                    // the incoming types do, but always apply the row's Discount.
                    op.GoodAnotherTotal = methodsOperations.CalcTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity);
                    op.GoodVatTotal = methodsOperations.CalcTotalWithDiscount(op.VatIn, op.Discount, op.Quantity);
                    op.GoodTotal = methodsOperations.CalcTotalWithDiscount(op.PriceIn, op.Discount, op.Quantity);
                }
                    break;
                default:
                {
                    // Any other type values the row at sale prices: GoodTotal from PriceOut and
                    // GoodVatTotal from VatOut, with PriceIn feeding GoodAnotherTotal.
                    op.GoodAnotherTotal = methodsOperations.CalcTotalWithDiscount(op.PriceIn, op.Discount, op.Quantity);
                    op.GoodVatTotal = methodsOperations.CalcTotalWithDiscount(op.VatOut, op.Discount, op.Quantity);
                    op.GoodTotal = methodsOperations.CalcTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity);
                }
                    break;
            }
        }


        /// <summary>
        /// The column of dgvOperation.CurrentCell decides which fields are input and which are
        /// recomputed; margin, totals and the row check follow. The grid's current cell is read
        /// even when an explicit row is passed.
        /// </summary>
        private void CalculateDifferentPrice(BindingSource bsOperations = null, Operation op = null)
        {
            if (dgvOperation.CurrentCell == null)
                return;

            var columnIndex = dgvOperation.CurrentCell.ColumnIndex;
            var rowIndex = dgvOperation.CurrentCell.RowIndex;

            if (IsNewOperation) return;

            bsOperations = bsOperations == null ? bsCurrentOperation : bsOperations;

            if (op == null) op = (Operation) bsOperations.Current;

            if (op == null) return;

            // Columns are matched by Operation property names, so grid column names must equal
            // them. Editing VatIn or VatOut rebuilds the matching price by adding VatValue
            // percent: VatIn 100 with VatValue 20 gives PriceIn 120.00. Editing a price refreshes
            // the matching VAT field through methodsOperations.
            if (dgvOperation[nameof(op.PriceIn), rowIndex].ColumnIndex == columnIndex)
                op.VatIn = methodsOperations.CalcVatInSum(bsOperations);
            else if (dgvOperation[nameof(op.PriceOut), rowIndex].ColumnIndex == columnIndex)
                op.VatOut = methodsOperations.CalcVatOutSum(bsOperations);
            else if (dgvOperation[nameof(op.VatIn), rowIndex].ColumnIndex == columnIndex)
                op.PriceIn = Math.Round(op.VatIn + op.VatIn * op.VatValue / 100, 2);
            else if (dgvOperation[nameof(op.VatOut), rowIndex].ColumnIndex == columnIndex)
                op.PriceOut = Math.Round(op.VatOut + op.VatOut * op.VatValue / 100, 2);
            // This switch runs after the chain above rather than instead of it. So for Purchase,
            // an edit of PriceIn or PriceOut also reaches the final else and refreshes Discount.
            switch (opData.OperType)
                {
                    // для прихода
                    case ECodeOperationType.Purchase:
                     if (dgvOperation[nameof(op.GoodVatTotal), rowIndex].ColumnIndex == columnIndex &&
                         op.Quantity > 0)
                     {
                         // An edited GoodVatTotal is spread back over the quantity. GoodVatTotal
                         // 500, Quantity 5 and VatValue 20 give VatIn 100 and PriceIn 120; with
                         // PriceOut 150, Discount becomes (150 − 120) × 100 / 120 = 25. The
                         // Quantity > 0 guard avoids division by zero.
                         op.VatIn = op.GoodVatTotal / op.Quantity;
                         op.PriceIn = (op.GoodVatTotal + op.GoodVatTotal * op.VatValue / 100) / op.Quantity;
                         op.Discount = op.PriceIn > 0 ? (op.PriceOut - op.PriceIn) * 100 / op.PriceIn : 0;
                     }
                        else if (dgvOperation[nameof(op.GoodTotal), rowIndex].ColumnIndex == columnIndex &&
                                 op.Quantity > 0)
                        {
                            // GoodTotal is treated as including VAT. GoodTotal 600, Quantity 5 and
                            // VatValue 20 give PriceIn 120 and VatIn (600 − 600 × 20 / 120) / 5 =
                            // 100.
                            op.PriceIn = op.GoodTotal / op.Quantity;
                            op.VatIn = (op.GoodTotal - op.GoodTotal * op.VatValue / (100 + op.VatValue)) / op.Quantity;
                            op.Discount = op.PriceIn > 0 ? (op.PriceOut - op.PriceIn) * 100 / op.PriceIn : 0;
                        }
                        else if (dgvOperation[nameof(op.Discount), rowIndex].ColumnIndex == columnIndex)
                        {
                            // Editing Discount moves PriceOut instead: PriceIn 120 with Discount
                            // 25 gives 150.00. A zero Discount copies PriceIn into PriceOut,
                            // unless PriceIn is zero, which keeps the old PriceOut. VatOut is then
                            // refreshed through CalcVatOutSum.
                            if (op.Discount == 0)
                            {
                                op.PriceOut = op.PriceIn > 0 ? op.PriceIn : op.PriceOut;
                            }
                            else
                            {
                                op.PriceOut = Math.Round(op.PriceIn + op.PriceIn / 100 * op.Discount, 2);
                            }

                            op.VatOut = methodsOperations.CalcVatOutSum(bsOperations);
                        }
                        else
                        {
                            // Any other edited column, including Quantity and the price cells
                            // handled above, re-derives Discount from the current prices. It
                            // becomes 0 when PriceIn is 0.
                            op.Discount = op.PriceIn > 0 ? (op.PriceOut - op.PriceIn) * 100 / op.PriceIn : 0;
                        }

                        break;
                    
                    //для возврат поставщику
                    case ECodeOperationType.RefundSupplier:
                    case ECodeOperationType.Waste: 
                    case ECodeOperationType.Выдачадагента:

                        // These types back-compute unit values from an edited total only when
                        // Discount is 0 and Quantity is positive, and only PriceIn and VatIn
                        // change. Otherwise the edited total is overwritten when CalcTotalRow runs
                        // below.
                        if (dgvOperation[nameof(op.GoodVatTotal), rowIndex].ColumnIndex == columnIndex &&
                            op.Quantity > 0 && op.Discount == 0)
                        {
                            op.VatIn = op.GoodVatTotal / op.Quantity;
                            op.PriceIn = (op.GoodVatTotal + op.GoodVatTotal * op.VatValue / 100) / op.Quantity;
                        }
                        else if (dgvOperation[nameof(op.GoodTotal), rowIndex].ColumnIndex == columnIndex &&
                                 op.Quantity > 0 && op.Discount == 0)
                        {
                            op.PriceIn = op.GoodTotal / op.Quantity;
                            op.VatIn = (op.GoodTotal - op.GoodTotal * op.VatValue / (100 + op.VatValue)) / op.Quantity;
                        }
                        break;
                    // Inventory rows have no total-driven back-calculation; their totals come only
                    // from the quantity difference in CalcTotalRow.
                    case ECodeOperationType.Inventory:
                        break;
                    default:

                        // The remaining types back-compute the sale-side PriceOut and VatOut with
                        // the same formulas that Purchase uses for the purchase side.
                        if (dgvOperation[nameof(op.GoodVatTotal), rowIndex].ColumnIndex == columnIndex &&
                            op.Quantity > 0 && op.Discount == 0)
                        {
                            op.VatOut = op.GoodVatTotal / op.Quantity;
                            op.PriceOut = (op.GoodVatTotal + op.GoodVatTotal * op.VatValue / 100) / op.Quantity;
                        }
                        else if (dgvOperation[nameof(op.GoodTotal), rowIndex].ColumnIndex == columnIndex &&
                                 op.Quantity > 0 && op.Discount == 0)
                        {
                            op.PriceOut = op.GoodTotal / op.Quantity;
                            op.VatOut = (op.GoodTotal - op.GoodTotal * op.VatValue / (100 + op.VatValue)) / op.Quantity;
                        }
                        break;
            }

            op.GoodMargin = CalcMargin(op);


            // Totals are rebuilt after the unit values settle, so an edited total cell is replaced
            // by the value CalcTotalRow derives from them.
            CalcTotalRow(bsOperations, op);
            
            // Only a Quantity edit refreshes the row's components through FillComponents.
            if (dgvOperation[nameof(op.Quantity), rowIndex].ColumnIndex == columnIndex)
                FillComponents(op);

            CheckRow();
        }

        private void dgvOperation_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            
            // While tsbViewPricesRules is checked, edits skip all recalculation. The call without
            // arguments works on the current row of bsCurrentOperation.
            if (tsbViewPricesRules.Checked) return;
            CalculateDifferentPrice();
        }

        private void dgvOperation_Leave(object sender, EventArgs e)
        {
            dgvOperation.ClearSelection();
        }

        /// <summary>
        /// Заполнение данных в таблице операций
        /// </summary>
        /// <returns></returns>
        private bool SaveOperation()
        {
            // Both tables start empty, so rows left from an earlier failed save are not sent
            // again. The opData header fields are refreshed from the controls first, because every
            // row built below copies them.
            dtOperations.Rows.Clear();
            opData.dsDetails.Tables["Details"].Rows.Clear();
            opData.CurrentDocDate = dtpDateOperation.Value;
            decimal result = 0;
            opData.Note = tbNote.Text.Trim();
            opData.DocInNote = tbDocInNote.Text.Trim();
            opData.DocInDate = dtpDocInDate.Value;

            foreach (Operation op in bsCurrentOperation)
            {
                // Only rows lacking both a GoodID and a Quantity are skipped; a row with just one
                // of them set is still written.
                if (op.GoodID == 0 && op.Quantity == 0) continue;
                switch (opData.OperType)
                {
                    // The two inventory rows differ in the quantity passed (RealQuantity, then
                    // Quantity) and in the second argument to GetSign.SignDoc (0, then 2). Extra
                    // kitchen rows are added only when CategoryWorkID equals 100.
                    case ECodeOperationType.Inventory: // Инвентаризация запись делает в два этапа: сперва списание товара (-), затем его приходование (+)
                        methodsOperations.AddRowTableOperations(dtOperations, ref result, op, opData.CurrentDoc,
                            opData.TypeOperation, opData.Object.ID, op.RealQuantity, opData.Object.DocPrefix,
                            opData.Partner.ID, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID),
                            0, opData.Employee.ID, opData.Note, opData);
                        methodsOperations.AddRowTableOperations(dtOperations, ref result, op, opData.CurrentDoc,
                            opData.TypeOperation, opData.Object.ID, op.Quantity, opData.Object.DocPrefix, opData.Partner.ID,
                            opData.CurrentDocDate, 0, GetSign.SignDoc(opData.TypeOperation, 2, op.TypeID), 0,
                            opData.Employee.ID, opData.Note, opData);
                        //Операции с кухней, чтобы накопления за кешбэк засчитывались
                        if (ApplicationProperties.CategoryWorkID == 100)
                            methodsOperations.AddRowTableOperationsKitchen(op, opData.Object, opData.CurrentDocDate, opData.Partner.ID, opData.CurrentDoc);
                        break;
                    // A transfer writes one row under the operation's own type for opData.Object.
                    // It mirrors that row as a Purchase for opData.ObjectTransfer. Both rows keep
                    // the source object's DocPrefix and the same document number.
                    case ECodeOperationType.Transfer:
                        methodsOperations.AddRowTableOperations(dtOperations, ref result, op, opData.CurrentDoc,
                            opData.TypeOperation, opData.Object.ID, op.Quantity, opData.Object.DocPrefix, opData.Partner.ID,
                                opData.CurrentDocDate, 0, 0, 0, opData.Employee.ID, opData.Note, opData);
                        methodsOperations.AddRowTableOperations(dtOperations, ref result, op, opData.CurrentDoc,
                            (int) ECodeOperationType.Purchase, opData.ObjectTransfer.ID, op.Quantity, opData.Object.DocPrefix,
                            opData.Partner.ID, opData.CurrentDocDate, 0, 0, 0, opData.Employee.ID, opData.Note, opData);
                        break;
                    // Передача writes the main rows with SignDoc(type, 0, 1) here. The rows of
                    // bsSubOperation get SignDoc(type, 2, 1) after the loop, so both lists go out
                    // in one dtOperations batch.
                    case ECodeOperationType.Передача:
                        methodsOperations.AddRowTableOperations(dtOperations, ref result, op, opData.CurrentDoc,
                            opData.TypeOperation, opData.Object.ID, op.Quantity, opData.Object.DocPrefix, opData.Partner.ID,
                            opData.CurrentDocDate, 0, GetSign.SignDoc(opData.TypeOperation, 0, 1), 0, opData.Employee.ID, opData.Note, opData);
                        
                        break;
                    default:
                        methodsOperations.AddRowTableOperations(dtOperations, ref result, op, opData.CurrentDoc,
                            opData.TypeOperation, opData.Object.ID, op.Quantity, opData.Object.DocPrefix, opData.Partner.ID,
                            opData.CurrentDocDate, 0, 0, 0, opData.Employee.ID, opData.Note, opData);
                        break;
                }
            }

            if (opData.OperType == ECodeOperationType.Передача)
            {
                foreach (Operation op in bsSubOperation)
                {
                    methodsOperations.AddRowTableOperations(dtOperations, ref result, op, opData.CurrentDoc,
                        opData.TypeOperation, opData.Object.ID, op.Quantity, opData.Object.DocPrefix, opData.Partner.ID,
                        opData.CurrentDocDate, 0, GetSign.SignDoc(opData.TypeOperation, 2,1), 0, opData.Employee.ID, 
                        opData.Note, opData);
                }
            }
            // DocStatus is set to 2 before any database call.
            DocStatus = 2;
            // Draft IDs are collected before the insert and deleted only after NewOperation
            // succeeds, so a failed insert leaves the previous drafts in place. On either failure,
            // both tables are emptied and false is returned.
            if (!Operations.GetDraftsID(opData, out var listDraftId))
            {
                dtOperations.Rows.Clear();
                opData.dsDetails.Tables["Details"].Rows.Clear();
                return false;
            }
            if (!Operations.NewOperation(dtOperations))
            {
                dtOperations.Rows.Clear();
                opData.dsDetails.Tables["Details"].Rows.Clear();
                return false;
            }
            
            if (listDraftId.Count > 0)
                Operations.DeleteDrafts(opData, listDraftId);

            // The log text gets the type name by translating the enum member name, and records the
            // document as saved as a draft without posting.
            var tmp = (ECodeOperationType) opData.TypeOperation;
            var name = Translate.GetString(tmp.ToString(), COUNTRY.Россия);
            ApplicationLog.AddRecord($"Документ №{opData.CurrentDoc} ({name}) для объекта [{opData.Object?.DisplayName}] сохранен без проведения (черновик)", ELogStatus.Information);

            // Only dtOperations is emptied on success; the Details table keeps its rows.
            dtOperations.Rows.Clear();
            return true;
        }
        #endregion
        
        /// <summary>
        /// Returns the form to an empty document: it clears the binding sources, opData, the header
        /// controls and the status counters, and disables the save and pricing commands.
        /// </summary>
        private void ClearOperation()
        {
            Tag = null;
            Text = Translate.GetString(opData.OperType.ToString(), COUNTRY.Россия);
            dtpDateOperation.Enabled = false;

            dgvOperation.Enabled = false;
            bsSubOperation.Clear();
            PreparingDataCutting();
            bsCurrentOperation.Clear();
            // AddNew followed by EndEdit leaves one committed blank row, which the focus logic
            // below needs when it selects the DisplayName cell of row 0.
            bsCurrentOperation.AddNew();
            bsCurrentOperation.EndEdit();
            bsCurrentOperation.Position = 1;
            // The document object is cleared only when the active user has no bound object
            // (ObjectID 0); a bound user keeps it.
            if (CurrentSettings_v2.ActiveUser.ObjectID == 0)
            {
                opData.Object = null;
                tbObject.Clear();
            }

            tsbSave.Enabled = false;
            tsbSaveApply.Enabled = false;
            tsbViewPricesRules.Enabled = false;
            tsmiCalcPrice.Enabled = false;
            opData.SetDefaultValue();
            tbTransferObject.Clear();
            tbPartner.Clear();
            tbUser.Clear();
            tbDocInNote.Clear();
            dtpDocInDate.Value = DateTime.Now;
            dtpDateOperation.Value = DateTime.Now;
            tbNote.Clear();
            dgvOperation.ClearSelection();
            opData.dsDetails.Tables["Details"].Rows.Clear();
            dtOperations.Rows.Clear();
            printData.Clear();
            IsDocСopy = false;
            DocStatus = 0;
            DraftDocPaySum = 0;
            LoadDataLockedObject();

            // The price rules view is cancelled only if it was left switched on, after its button
            // has already been disabled.
            if (tsbViewPricesRules.Checked)
                CancelPricesRules();

            // Focus goes to the first visible and enabled input. For a user bound to an object,
            // the order is partner, then transfer object, then the first grid row. Otherwise it is
            // partner, then the object box, with no fallback to the grid.
            if (CurrentSettings_v2.ActiveUser.ObjectID != 0)
            {
                
                if (tbPartner.Visible && tbPartner.Enabled)
                    tbPartner.Focus();
                else if (tbTransferObject.Visible && tbTransferObject.Enabled)
                    tbTransferObject.Focus();
                else
                {
                    dgvOperation.Select();
                    dgvOperation["DisplayName", 0].Selected = true;
                }
            }
            else
            {
                
                if (tbPartner.Visible && tbPartner.Enabled)
                    tbPartner.Focus();
                else if (tbObject.Visible && tbObject.Enabled)
                    tbObject.Focus();
                
            }

            // Status labels are reset to zero in the same formats as the running totals, with
            // amounts followed by opData.Currency.CodeISO.
            tsslRows.Text = $"Строк: {0}";
            tsslQuantity.Text = $"Количеств: {0:0.000}";
            tsslTotalPurchaceSum.Text = $"Сумма (приходные): {0:0.00}";
            tsslTotalSaleSum.Text = $"Сумма (продажные): {0:0.00}";
            tsslTotalMargin.Text = $"Маржа: {0.00:F2}";
            lblTotalNotVat.Text = $"Сумма: {0:0.00} {opData.Currency.CodeISO}";
            lblTotalVat.Text = $"НДС: {0:0.00} {opData.Currency.CodeISO}";
            lblTotal.Text = $"Итого: {0:0.00} {opData.Currency.CodeISO}";
        }
        #endregion

        
    }
}
