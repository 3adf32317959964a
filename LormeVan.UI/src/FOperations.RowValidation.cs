using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using DataGridViewAutoFilter;
using DataTable = System.Data.DataTable;
using ELogStatus = LormeVan.BusinesLogic.ELogStatus;

namespace LormeVan.UI
{
    /// <summary>
    ///     Форма операций
    /// </summary>
    public partial class FOperations : Form
    {
        #region Функции

        #region Изменение статуса меню

        /// <summary>
        ///     Изменение статуса
        /// </summary>
        /// <param name="ToolTipText"></param>
        /// <param name="IsActive"></param>
        private void ChangeStatusMenu(string ToolTipText, bool IsActive = false)
        {
            // Posting, price rules and price calculation are enabled or disabled together. The
            // tooltip explains why posting is unavailable.
            bshgSaveApply.Enabled = IsActive ? ButtonEnabled.True : ButtonEnabled.False;
            bshgSaveApply.ToolTipBody = ToolTipText;
            chbViewPricesRules.Enabled = IsActive;
            bshgCalcPrice.Enabled = IsActive ? ButtonEnabled.True : ButtonEnabled.False;
        }

        #endregion

        private void LockColumns()
        {
            // Columns are changed only in the sub-operation grid, and only while it has focus and
            // at least one row.
            if (dgvOperation.ContainsFocus)
            {
                return;
            }

            DataGridView dgv;
            if (dgvSubOperation.ContainsFocus)
            {
                dgv = dgvSubOperation;
            }
            else
            {
                return;
            }

            if (dgv.Rows.Count == 0)
            {
                return;
            }

            // Unit and line total are never edited in the sub-operation grid. Editability of the
            // incoming price depends on the document type.
            dgv.Columns["Measure"].ReadOnly = true;
            dgv.Columns["GoodTotal"].ReadOnly = true;
            
            dgv.Columns["PriceIn"].ReadOnly = GetStatusColumnReadOnly("PriceIn", true);
        }

        /// <summary>
        ///     Проверка статуса только для чтения
        /// </summary>
        /// <param name="columnName">Название колонки</param>
        /// <param name="isStatus">Текущий статус</param>
        /// <returns></returns>
        private bool GetStatusColumnReadOnly(string columnName, bool isStatus)
        {
            // False means editable. isStatus is returned for any column a type does not list.
            switch ((ECodeOperationType)opData.TypeOperation)
            {
                case ECodeOperationType.Sale:
                case ECodeOperationType.WaybillOfServices:
                case ECodeOperationType.LoadBalances:
                    switch (columnName)
                    {
                        case "GoodTotal":
                        case "GoodVatTotal":
                        case "VatIn":
                        case "PriceIn":
                            return false;

                        default:
                            return isStatus;
                    }

                case ECodeOperationType.Acceptance:
                    switch (columnName)
                    {
                        case "VatIn":
                        case "PriceIn":
                            return false;

                        default:
                            return isStatus;
                    }
                // Inventory locks every column it is asked about, whatever isStatus is.
                case ECodeOperationType.Inventory:
                    return true;
                case ECodeOperationType.Production:
                case ECodeOperationType.ProductionReceiptMaterials:
                // These receipt types unlock every column asked about.
                case ECodeOperationType.TradeReceiptFromCounterparty:
                    return false;

                case ECodeOperationType.Purchase:
                case ECodeOperationType.Invoice:
                    switch (columnName)
                    {
                        case "Discount":
                            return false;

                        default:
                            return isStatus;
                    }

                default:
                    return isStatus;
            }
        }

        /// <summary>
        ///     Расчитать суб операцию
        /// </summary>
        private void CalcSubOb()
        {
            decimal quantity = 0,
                totalPriceIn = 0,
                totalPriceOut = 0;

            // With no current row the sub-operation labels keep their old values.
            if (bsSubOperation.Current == null)
            {
                return;
            }

            foreach (Operation op in bsSubOperation)
            {
                quantity += op.Quantity;

                // Margin 0 is passed, so both sides are totalled at their own prices. The margin
                // label shows out minus in; for example, 150 - 120 gives "30.00".
                totalPriceIn += op.PriceIn.GetTotalWithMargin(0, op.Quantity);

                totalPriceOut += op.PriceOut.GetTotalWithMargin(0, op.Quantity);
            }

            bshgSubOpRowCount.Text = string.Format(Lang.СтрокКолВо, bsSubOperation.Count);
            bshgSubOpQuantity.Text = string.Format(Lang.КоличествЗначение, quantity);
            bshgSubOpTotalPriceIn.Text = string.Format(Lang.СуммаПриходныеЗначение, totalPriceIn);
            bshgSubOpTotalPriceOut.Text = string.Format(Lang.СуммаПродажныеЗначение, totalPriceOut);

            bshgSubOpTotalMargin.Text = $@"Маржа: {(totalPriceOut - totalPriceIn):F2}";
        }

        /// <summary>
        ///     Проверка строки
        /// </summary>
        /// <param name="bsOperations"></param>
        private void CheckRow(BindingSource bsOperations = null)
        {
            CalcSubOb();
            // Проверка операции 
            bsOperations = bsOperations == null ? bsCurrentOperation : bsOperations;

            decimal quantity = 0,
                quantityTotal = 0,

                totalVatIn = 0,
                totalPriceIn = 0,
                totalVatOut = 0,
                totalPriceOut = 0,

                subtotalPriceIn = 0,
                subtotalPriceOut = 0,
                subTotalHavePriceIn = 0,
                subTotalHavePriceOut = 0;

            // If there is no current row or the grid is empty, the labels and buttons keep their
            // previous values.
            if (bsOperations.Current == null)
            {
                return;
            }


            if (dgvOperation.Rows.Count == 0)
            {
                return;
            }

            // Colouring and tooltips are applied only to the row at the binding position, never to
            // the whole grid.
            int pos = bsOperations.Position;
            // Good?.ID == 0 is false when Good is null, so such a row falls through to the
            // characteristic check.
            if (((Operation)bsOperations.Current).Good?.ID == 0)
            {
                dgvOperation["DisplayName", pos].Style.ForeColor = Color.Red;
                dgvOperation["DisplayName", pos].ToolTipText = Lang.ТоварНеЗафиксирован;
            }

            else
            if (((Operation)bsOperations.Current).TypeID == (int)ECategoryDocument.ГотоваяПродукция && ((Operation)bsOperations.Current).AttributeID == 0)
            {
                dgvOperation["DisplayName", pos].Style.ForeColor = Color.Red;
                dgvOperation["DisplayName", pos].ToolTipText = Lang.НеВыбранаХарактеристикаТовара;
            }
            else
            {
                dgvOperation["DisplayName", pos].Style.ForeColor = Color.Black;
                dgvOperation["DisplayName", pos].ToolTipText = "";
            }



            if (
                Configuration_v2.GetBool("ChangePrice", false, -1) &&
                opData.TypeOperation == (int)ECodeOperationType.Purchase &&
                ((Operation)bsOperations.Current).GroupID != 0
            )
            {
                // Entries are compared as whole strings with GroupID.ToString() and are not
                // trimmed. For example, "5, 7" yields " 7", which never matches group 7.
                foreach (string nGroup in CurrentSettings_v2.GoodsGroupsChangePrice.Split(','))
                {
                    // разрешено только приходовать товары в выбранной группе
                    if (nGroup == ((Operation)bsOperations.Current).GroupID.ToString())
                    {
                        // These cells are made read-only only for the current row. Nothing here
                        // makes them editable again.
                        dgvOperation["VatOut", pos].ReadOnly = true;
                        dgvOperation["PriceOut", pos].ReadOnly = true;
                        dgvOperation["Discount", pos].ReadOnly = true;
                        dgvOperation["GoodTotal", pos].ReadOnly = true;
                        dgvOperation["GoodVatTotal", pos].ReadOnly = true;

                        break;
                    }
                }
            }

            // Расчёт итогов
            foreach (Operation op in bsOperations)
            {
                if (opData.TypeOperation == (int)ECodeOperationType.Inventory)
                {
                    if (op.Quantity > Math.Round(op.RealQuantity, 3))
                    {
                        // Counted Quantity is compared with book RealQuantity rounded to 3
                        // decimals. A surplus adds to the totals and a shortage subtracts, so the
                        // totals are a net difference. For example, Quantity 10 and RealQuantity
                        // 7.4996 give 7.500 and add 2.5. Math.Round rounds midpoints to even:
                        // 2.0005 gives 2.000 and 2.0015 gives 2.002.
                        quantity += op.Quantity - Math.Round(op.RealQuantity, 3);
                        totalVatIn += (op.VatIn).GetTotalWithDiscount(0, op.Quantity - Math.Round(op.RealQuantity, 3), false);
                        totalVatOut += (op.VatOut).GetTotalWithDiscount(0, op.Quantity - Math.Round(op.RealQuantity, 3), false);

                        totalPriceIn += (op.PriceIn).GetTotalWithDiscount(0, op.Quantity - Math.Round(op.RealQuantity, 3), false);
                        totalPriceOut += (op.PriceOut).GetTotalWithDiscount(0, op.Quantity - Math.Round(op.RealQuantity, 3), false);
                    }
                    else
                    if (op.Quantity < Math.Round(op.RealQuantity, 3))
                    {
                        quantity -= Math.Round(op.RealQuantity, 3) - op.Quantity;
                        totalVatIn -= (op.VatIn).GetTotalWithDiscount(0, Math.Round(op.RealQuantity, 3) - op.Quantity, false);
                        totalVatOut -= (op.VatOut).GetTotalWithDiscount(0, Math.Round(op.RealQuantity, 3) - op.Quantity, false);

                        totalPriceIn -= (op.PriceIn).GetTotalWithDiscount(0, Math.Round(op.RealQuantity, 3) - op.Quantity, false);
                        totalPriceOut -= (op.PriceOut).GetTotalWithDiscount(0, Math.Round(op.RealQuantity, 3) - op.Quantity, false);
                    }

                    // The first subtotal holds the counted amounts and the second holds the book
                    // amounts. They are shown as the two parts of the inventory heading.
                    subtotalPriceIn += (op.PriceIn).GetTotalWithDiscount(0, Math.Round(op.Quantity, 3), false);
                    subtotalPriceOut += (op.PriceOut).GetTotalWithDiscount(0, Math.Round(op.Quantity, 3), false);

                    subTotalHavePriceIn += (op.PriceIn).GetTotalWithDiscount(0, Math.Round(op.RealQuantity, 3), false);
                    subTotalHavePriceOut += (op.PriceOut).GetTotalWithDiscount(0, Math.Round(op.RealQuantity, 3), false);
                }
                else
                if (opData.OperType == ECodeOperationType.Sale)
                {
                    quantity += op.Quantity;
                    totalVatIn += (op.VatIn).GetTotalWithMargin(0, op.Quantity);
                    totalVatOut += (op.VatOut).GetTotalWithMargin(0, op.Quantity);

                    totalPriceIn += (op.PriceIn).GetTotalWithMargin(0, op.Quantity);
                    totalPriceOut += (op.PriceOut).GetTotalWithMargin(0, op.Quantity);
                }
                else
                {
                    quantity += op.Quantity;
                    totalVatIn += (op.VatIn).GetTotalWithDiscount(0, op.Quantity, false);
                    // Only the outgoing side applies the row discount. The incoming side is always
                    // totalled with discount 0.
                    totalVatOut += (op.VatOut).GetTotalWithDiscount(op.Discount, op.Quantity, false);

                    totalPriceIn += (op.PriceIn).GetTotalWithDiscount(0, op.Quantity, false);
                    totalPriceOut += (op.PriceOut).GetTotalWithDiscount(op.Discount, op.Quantity, false);
                }
            }

            // For inventory this is the net difference, so a surplus and a shortage of equal size
            // give 0, as does a count that matches the books. For other types, +3 and -3 on two
            // rows also sum to 0.
            if (quantity != 0)
            {
                // With a nonzero quantity and any DocStatus other than 0 or 2, the menu is left as
                // it was.
                if (DocStatus == 0 || DocStatus == 2)
                {
                    ChangeStatusMenu(string.Empty, true);
                }
            }
            else
            {
                switch (opData.OperType)
                {
                    case ECodeOperationType.Inventory:
                    case ECodeOperationType.LoadBalances:
                        if (DocStatus == 0 || DocStatus == 2)
                        {
                            if (bsOperations.Count == 1 && ((Operation)bsOperations.Current).Good?.ID == 0)
                            {
                                ChangeStatusMenu(Lang.НетДанныхВОперацииИлиКоличестваНулевыеНеВозможноПровестиДокумент);
                            }
                            else
                            if (bsOperations.Count > 1)
                            {
                                // A zero net difference is still postable for inventory and
                                // balance loading once there is more than one row.
                                ChangeStatusMenu(string.Empty, true);
                            }
                            else
                            {
                                ChangeStatusMenu(string.Empty);
                            }
                        }
                        else
                        {
                            ChangeStatusMenu(string.Empty);
                        }
                        break;
                    default:
                        // A zero quantity disables posting with an explanation unless DocStatus is
                        // 1. ChangeStatusMenu disables by default.
                        if (DocStatus != 1)
                        {
                            ChangeStatusMenu(Lang.НетДанныхВОперацииИлиКоличестваНулевыеНеВозможноПровестиДокумент);
                        }

                        break;
                }
            }

            // This tests the first grid row, not the current one. Its Value must be a boxed int
            // for the unboxing cast. Save is toggled only for new documents.
            if ((int)dgvOperation["GoodID", 0].Value == 0)
            {
                if (opData.CurrentDoc == OperationType.New)
                {
                    bshgSave.Enabled = ButtonEnabled.False;
                    bshgSave.ToolTipBody = Lang.НетНиОдногоТовараВОперациСохранениеНеВозможно;

                    chbViewPricesRules.Enabled = false;
                    bshgCalcPrice.Enabled = ButtonEnabled.False;
                }
            }
            else
            {
                if (opData.CurrentDoc == OperationType.New)
                {
                    bshgSave.Enabled = ButtonEnabled.True;
                    bshgSave.ToolTipBody = string.Empty;

                    chbViewPricesRules.Enabled = true;
                    bshgCalcPrice.Enabled = ButtonEnabled.True;
                }
            }

            if (((Operation)bsOperations.Current).PriceIn > ((Operation)bsOperations.Current).PriceOut)
            {
                dgvOperation["PriceOut", pos].Style.ForeColor = Color.Red;
                dgvOperation["PriceOut", pos].ToolTipText = Lang.ПриходнаяЦенаБольшеПродажной;
            }
            else
            {
                dgvOperation["PriceOut", pos].Style.ForeColor = Color.Black;
                dgvOperation["PriceOut", pos].ToolTipText = "";
            }

            if (((Operation)bsOperations.Current).MinQuantity >
                ((Operation)bsOperations.Current).RealQuantity - ((Operation)bsOperations.Current).Quantity)
            {
                dgvOperation["MinQuantity", pos].Style.ForeColor = Color.Red;
                dgvOperation["MinQuantity", pos].ToolTipText = Lang.МеньшеМинимальногоКоличества;
            }
            else
            {
                dgvOperation["MinQuantity", pos].Style.ForeColor = Color.Black;
                dgvOperation["MinQuantity", pos].ToolTipText = "";
            }

            if (((Operation)bsOperations.Current).PriceIn != ((Operation)bsOperations.Current).PriceInNotEdit)
            {
                dgvOperation["PriceIn", pos].Style.ForeColor = Color.Red;
                dgvOperation["PriceIn", pos].ToolTipText = string.Format(Lang.ИзмениласьПриходнаяЦенаСНа, ((Operation)bsOperations.Current).PriceInNotEdit, ((Operation)bsOperations.Current).PriceIn);
            }
            else
            {
                dgvOperation["PriceIn", pos].Style.ForeColor = Color.Black;
                dgvOperation["PriceIn", pos].ToolTipText = "";
            }

            if (((Operation)bsOperations.Current).GoodMargin < 0)
            {
                dgvOperation["GoodMargin", pos].Style.ForeColor = Color.Red;
                dgvOperation["GoodMargin", pos].ToolTipText = Lang.МаржаМеньшеНуля;
            }
            else
            {
                dgvOperation["GoodMargin", pos].Style.ForeColor = Color.Black;
                dgvOperation["GoodMargin", pos].ToolTipText = "";
            }

            // This applies only to document types where SignDoc returns -1 for the Out balance.
            // Only a positive quantity above the stock on hand is marked.
            if (((Operation)bsOperations.Current).TypeID != (int)ECategoryDocument.Ничего &&
                ((Operation)bsOperations.Current).Quantity > 0 &&
                ((Operation)bsOperations.Current).Quantity > ((Operation)bsOperations.Current).RealQuantity &&
                GetSign.SignDoc(opData.TypeOperation, (int)EMainBalance.Out, 1) == -1)
            {
                dgvOperation["Quantity", pos].Style.ForeColor = Color.Red;
                dgvOperation["Quantity", pos].ToolTipText = Lang.КоличествоТоваровНаОбъектеМеньшеКоличестваВОперации;
            }
            else
            {
                dgvOperation["Quantity", pos].Style.ForeColor = Color.Black;
                dgvOperation["Quantity", pos].ToolTipText = "";
            }

            if (((Operation)bsOperations.Current).DifferenceQuantity != 0)
            {
                dgvOperation["DifferenceQuantity", pos].Style.ForeColor = Color.Red;
                dgvOperation["DifferenceQuantity", pos].ToolTipText = Lang.ЕстьРазницаМеждуКоличествомПоБазеИПосчитаннымКоличеством;
            }
            else
            {
                dgvOperation["DifferenceQuantity", pos].Style.ForeColor = Color.Black;
                dgvOperation["DifferenceQuantity", pos].ToolTipText = "";
            }


            bshgOpRowCount.Text = string.Format(Lang.СтрокКолВо, bsOperations.Count);
            bshgOpQuantity.Text = string.Format(Lang.КоличествЗначение, quantity);
            bshgOpTotalPriceIn.Text = string.Format(Lang.СуммаПриходныеЗначение, totalPriceIn);
            bshgOpTotalPriceOut.Text = string.Format(Lang.СуммаПродажныеЗначение, totalPriceOut);

            bshgOpTotalMargin.Text = $@"Маржа: {(totalPriceOut - totalPriceIn):F2}";

            // Receipt-type documents pass the incoming-price total to opData.Total. All other
            // types pass the outgoing total.
            switch ((ECodeOperationType)opData.TypeOperation)
            {
                case ECodeOperationType.Inventory:

                    // InventoryPrice 0 values the inventory at incoming prices; any other value
                    // uses outgoing prices.
                    if (CurrentSettings_v2.InventoryPrice == 0)
                    {
                        khgCommon.ValuesSecondary.Heading = Lang.ПоФакту + $@": {subtotalPriceIn} {opData.Currency.CodeISO} | " + Lang.ПоУчёту + $@": {subTotalHavePriceIn} {opData.Currency.CodeISO}";
                        lblTotalNotVat.Text = string.Format(Lang.СуммаЗначение, totalVatIn, opData.Currency.CodeISO);
                        lblTotalVat.Text = string.Format(Lang.НДСЗначение, totalPriceIn - totalVatIn,
                            opData.Currency.CodeISO);
                        lblTotal.Text = Lang.Итого + $@": {totalPriceIn:F2} {opData.Currency.CodeISO}";

                        opData.Total(totalPriceIn);
                    }
                    else
                    {
                        khgCommon.ValuesSecondary.Heading = Lang.ПоФакту + $@": {subtotalPriceOut} {opData.Currency.CodeISO} | " + Lang.ПоУчёту + $@": {subTotalHavePriceOut} {opData.Currency.CodeISO}";
                        lblTotalNotVat.Text = string.Format(Lang.СуммаЗначение, totalVatOut, opData.Currency.CodeISO);
                        lblTotalVat.Text = string.Format(Lang.НДСЗначение, totalPriceOut - totalVatOut,
                            opData.Currency.CodeISO);
                        lblTotal.Text = Lang.Итого + $@": {totalPriceOut:F2} {opData.Currency.CodeISO}";

                        opData.Total(totalPriceOut);
                    }
                    break;

                case ECodeOperationType.Production:
                case ECodeOperationType.Acceptance:
                case ECodeOperationType.ProductionReceiptMaterials:
                case ECodeOperationType.Purchase:
                case ECodeOperationType.TradeReceiptFromCounterparty:
                case ECodeOperationType.WaybillOfServices:
                    lblTotalNotVat.Text = string.Format(Lang.СуммаЗначение, totalVatIn, opData.Currency.CodeISO);
                    lblTotalVat.Text = string.Format(Lang.НДСЗначение, totalPriceIn - totalVatIn,
                        opData.Currency.CodeISO);
                    lblTotal.Text = string.Format(Lang.ИтогоЗначение, totalPriceIn, opData.Currency.CodeISO);

                    opData.Total(totalPriceIn);
                    break;

                default:
                    lblTotalNotVat.Text = string.Format(Lang.СуммаЗначение, totalVatOut, opData.Currency.CodeISO);
                    lblTotalVat.Text = string.Format(Lang.НДСЗначение, totalPriceOut - totalVatOut,
                        opData.Currency.CodeISO);
                    lblTotal.Text = string.Format(Lang.ИтогоЗначение, totalPriceOut, opData.Currency.CodeISO);

                    opData.Total(totalPriceOut);
                    break;
            }


            if (dgvOperation.CurrentRow != null)
            {
                // This repaints the style changes made above.
                dgvOperation.Refresh();
            }
        }


        /// <summary>
        ///     Проверка колонки
        /// </summary>
        private void CheckKey(object sender, KeyPressEventArgs e)
        {
            var edit = (DataGridViewTextBoxEditingControl)sender;

            DataGridView dgv;

            if (dgvOperation.ContainsFocus)
            {
                dgv = dgvOperation;
            }
            else
            if (dgvSubOperation.ContainsFocus)
            {
                dgv = dgvSubOperation;
            }
            else
            {
                return;
            }

            // Only double and decimal columns are filtered. Other column types accept any key.
            if (dgv.Columns[dgv.CurrentCell.ColumnIndex].ValueType == typeof(double) ||
                dgv.Columns[dgv.CurrentCell.ColumnIndex].ValueType == typeof(decimal))
            {
                if (edit != null)
                {
                    // A dot or a comma becomes the first character of the configured separator,
                    // which must not be empty. The early return skips the digit filter, so several
                    // separators can be typed.
                    if (e.KeyChar == '.' || e.KeyChar == ',')
                    {
                        e.KeyChar = CurrentSettings_v2.Separator[0];
                        e.Handled = false;
                        return;
                    }
                }

                // Only digits and control keys get through, so a minus sign cannot be typed into
                // numeric cells.
                e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
            }
        }

        #endregion

        private void dgvCurrent_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var dgvCurrent = (DataGridView)sender;
            if (!dgvCurrent.Enabled)
            {
                return;
            }

            BindingSource bsCurrent = dgvCurrent.Name == "dgvSubOperation" ? bsSubOperation : bsCurrentOperation;

            // An empty value reverts the edit but does not stop the checks below. TryParse then
            // yields 0, which passes the limits.
            if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
            {
                // Rejection reverts the pending edit through the binding source. e.Cancel is never
                // set, so focus still leaves the cell.
                bsCurrent.CancelEdit();
            }

            // При изменении количества
            if (dgvCurrent.Columns["Quantity"].Index == e.ColumnIndex)
            {
                // Piece goods must be whole numbers. For example, 2.5 is reverted for a good that
                // is not sold by weight.
                decimal.TryParse(dgvCurrent["Quantity", e.RowIndex].EditedFormattedValue.ToString(), out var quantity);
                if (!((Operation)bsCurrent.Current).Good.IsWeight)
                {
                    if (quantity % 1 != 0)
                    {
                        bsCurrent.CancelEdit();

                        return;
                    }
                }

                // Values below 9999999 pass silently. Larger ones need confirmation, and a
                // confirmed value is logged.
                if (quantity < 9999999)
                {
                    return;
                }

                if (MessageBox.Show(Lang.ВведеноБольшоеЗначениеДляКоличестваОноПравильное, Lang.Внимание,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                {
                    bsCurrent.CancelEdit();

                    return;
                }

                ApplicationLog.AddRecord(string.Format(Lang.ПользовательПодтвердилВводВКоличествоЗнаничения, quantity), ELogStatus.Information, "TeltaRex Commerce");
            }

            // При изменении цены
            else
            if (dgvCurrent.Columns["PriceIn"].Index == e.ColumnIndex ||
                     dgvCurrent.Columns["VatIn"].Index == e.ColumnIndex ||
                     dgvCurrent.Columns["PriceOut"].Index == e.ColumnIndex)
            {
                decimal.TryParse(dgvCurrent[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out var price);
                if (price < 9999999)
                {
                    return;
                }

                if (MessageBox.Show(Lang.УказанаБольшаяЦенаОнаПравильная, Lang.Внимание, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                {
                    bsCurrent.CancelEdit();

                    return;
                }

                ApplicationLog.AddRecord(Lang.ПользовательПодтвердилВводВЦенуЗначения + price, ELogStatus.Information, "TeltaRex Commerce");
            }

            // Проверка скидки
            else
            if (dgvCurrent.Columns["Discount"].Index == e.ColumnIndex &&
                     opData.OperType == ECodeOperationType.Sale)
            {
                if (bsCurrent.Current == null)
                {
                    return;
                }

                // A margin of 0 skips the limit. When Good is null, the comparison below is false,
                // so the value is kept.
                if (((Operation)bsCurrent.Current).Good?.Margin == 0)
                {
                    return;
                }

                decimal.TryParse(dgvCurrent["Discount", e.RowIndex].EditedFormattedValue.ToString(), out var discont);
                if (discont > ((Operation)bsCurrent.Current).Good?.Margin)
                {
                    bsCurrent.CancelEdit();

                    return;
                }
            }
        }


        #region Закрытие формы

        /// <summary>
        ///     Закрытие формы
        /// </summary>
        private void FOperations_FormClosing(object sender, FormClosingEventArgs e)
        {
            // isClose is true while CloseOperation runs during closing and is reset if closing is
            // refused. Serializing runs on both paths.
            isClose = true;
            if (!CloseOperation())
            {
                Serializing();

                e.Cancel = true;
                isClose = false;
                return;
            }
            Serializing();
        }
        #endregion

        private void tbUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            // If the typed text does not match a user, it is stored in the settings before the
            // user dictionary is opened.
            if (User_v3.FindMulti(ktbUser.Text, out User_v3 user))
            {
                opData.Employee = user;
                ktbUser.Text = opData.Employee.DisplayName;
                ChangeFocusControl();
            }
            else
            {
                CurrentSettings_v2.UserText = ktbUser.Text;
                OpenDictionaryUsers();
            }
        }

        private void dgvOperation_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dataGrid = (DataGridView)sender;
            // Selecting a whole row through its header switches to keystroke/F2 editing, so the
            // click does not start editing a cell.
            dataGrid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            dataGrid.EndEdit();
        }

        private void dgvOperation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var dataGrid = (DataGridView)sender;
            // A cell click switches back to edit-on-enter. BeginEdit(false) opens the editor
            // without selecting its text.
            dataGrid.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGrid.BeginEdit(false);
        }

        private void dgvCurrent_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            var dataGrid = (DataGridView)sender;
            int count = dataGrid.Name == "dgvSubOperation" ? bsSubOperation.Count : bsCurrentOperation.Count;
            // The last remaining row cannot be deleted.
            if (count == 1)
            {
                AppLogs.MessageLog(Lang.НельзяУдалитьЕдинственнуюСтрокуВОперации, ELogStatus.Warning, true);

                e.Cancel = true;
            }

            // Whether or not the deletion was cancelled, focus moves to the name cell of the
            // current row and editing starts there.
            dataGrid.CurrentCell = dataGrid["DisplayName", dataGrid.CurrentCell.RowIndex];
            dataGrid.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGrid.BeginEdit(false);
        }

        private void btnSelectTransferObject_Click(object sender, EventArgs e)
        {
            OpenDictionaryObjects(true);
        }
    }
}
