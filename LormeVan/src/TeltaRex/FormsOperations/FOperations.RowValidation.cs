/*
 * Validates and totals the rows of an operation document shown in dgvOperation, guards numeric
 * input in both grids, saves and restores form settings, and fills the operation from a CSV file.
 * CheckRow reads the current Operation from a BindingSource (bsCurrentOperation by default) and
 * colours cells of dgvOperation at that position. It then walks every row to total quantities and
 * prices, updates the status labels and the totals labels, and enables the save and price buttons
 * from DocStatus and CurrentDoc. The key-press, validating and data-error handlers pick
 * dgvOperation or dgvSubOperation and the matching BindingSource by focus or grid name, and cancel
 * bad edits through that source. Serializing and Deserializing store settings under the form name
 * joined with opData.TypeOperation, so each operation type keeps its own column layout;
 * opData.TypeOperation must be set before Deserializing runs.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using Krypton.Toolkit;

using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.UI;

using CsvHelper;

namespace LormeVan.TeltaRex.FormsOperations
{
    /// <summary>
    /// Операции.
    /// </summary>
    public partial class FOperations : Form
    {
        /// <summary>
        /// Supplies CalcTotalWithDiscount for the totals in CheckRow and FindEmptyRow for the file
        /// import.
        /// </summary>
        private MethodsOperations methodsOperations;

        // References to toolstrip buttons.
        private ToolStripButton tsbSave;
        /// <summary>
        /// Status-bar labels written at the end of CheckRow: the row count here and the summed
        /// quantity in tsslQuantity.
        /// </summary>
        private ToolStripStatusLabel tsslRows;
        private ToolStripStatusLabel tsslQuantity;
        // Parent controls.
        private DataGridView dgvOperation;
        private TextBox tbPartner;
        private ToolStripMenuItem tsmiAutoSave;
        /// <summary>
        /// Purchase-price total, sale-price total and their difference (tsslTotalMargin) are also
        /// written by CheckRow.
        /// </summary>
        private ToolStripStatusLabel tsslTotalPurchaceSum;
        private ToolStripStatusLabel tsslTotalSaleSum;
        /// <summary>
        /// Amount, VAT and grand total labels; CheckRow picks purchase or sale figures for them
        /// from the operation type.
        /// </summary>
        private Label lblTotalNotVat;
        private Label lblTotalVat;
        private Label lblTotal;
        /// <summary>
        /// This toggle and the auto-save, enter-quantity and change-prepay toggles are persisted by
        /// Serializing and restored by Deserializing.
        /// </summary>
        private ToolStripMenuItem tsmiPrintDocs;
        private ToolStripStatusLabel tsslStatus;
        /// <summary>
        /// Used only by the CSV import, which sets its filter before showing it.
        /// </summary>
        private OpenFileDialog ofdImportFile;
        private ToolStripButton tsbViewPricesRules;
        /// <summary>
        /// Second grid; the shared handlers tell it apart from dgvOperation by its Name
        /// "dgvSubOperation" and use bsSubOperation for it.
        /// </summary>
        private DataGridView dgvSubOperation;
        /// <summary>
        /// Enabled and disabled together with tsbSave and tsbViewPricesRules in CheckRow, and only
        /// while CurrentDoc is 0.
        /// </summary>
        private ToolStripMenuItem tsmiCalcPrice;
        private ToolStripMenuItem tsmiEnterQuantity;
        private ToolStripMenuItem tsmiSelectedGoodsInFile;
        private ToolStripMenuItem tsmiChangePrepay;
        private ToolStripStatusLabel tsslTotalMargin;

        // Status of closure.
        public bool isClose = false;
        /// <summary>
        /// Общая сумма по операции.
        /// </summary>
        private decimal TotalSum { get; set; }
        /// <summary>
        /// BindingSource для операции и для списка.
        /// </summary>
        private BindingSource bsCurrentOperation, bsSubOperation;
        /// <summary>
        /// Статус документа.
        /// </summary>
        public int DocStatus { get; set; }
        /// <summary>
        /// Объектный тип операции.
        /// </summary>
        public OperationData opData = new OperationData();
        /// <summary>
        /// Проверка строки операции.
        /// </summary>
        private void CheckRow(BindingSource bsOperations = null)
        {
            // With no source passed, the main operation source is used; the cell styling below
            // always targets dgvOperation at this source's Position.
            bsOperations = bsOperations == null ? bsCurrentOperation : bsOperations;

            // rows collects the PriceOut total, sumPurchase the PriceIn total, vat the VatIn
            // total, sumWvat the VatOut total and amount the quantities.
            decimal rows, amount, sumPurchase, vat, sumWvat;
            rows = amount = sumPurchase = vat = sumWvat = default;

            // With no current item or an empty grid nothing is styled and the labels keep their
            // previous text.
            if (bsOperations.Current == null) return;

            if (dgvOperation.Rows.Count == 0) return;

            // Row index used for every cell style and tooltip below; only the current row is
            // styled on each call.
            int i = bsOperations.Position;

            // Строка не имеет товара.
            if (((Operation)bsOperations.Current).GoodID == 0)
            {
                // GoodID 0 means the row has no good bound yet, so the name cell turns red with an
                // explanatory tooltip.
                dgvOperation["DisplayName", i].Style.ForeColor = Color.Red;
                dgvOperation["DisplayName", i].ToolTipText = "Товар не зафиксирован.";
            }
            // Товар имеет атрибут.
            else if ((((Operation)bsOperations.Current).TypeID == 2) && (((Operation)bsOperations.Current).AttributeID == 0))
            {
                // Rows with TypeID 2 also need an AttributeID; 0 there marks a missing
                // characteristic.
                dgvOperation["DisplayName", i].Style.ForeColor = Color.Red;
                dgvOperation["DisplayName", i].ToolTipText = "Не выбрана характеристика товара";
            }
            else
            {
                // Styles stay on the cell between calls, so a valid row must be reset to black
                // with an empty tooltip.
                dgvOperation["DisplayName", i].Style.ForeColor = Color.Black;
                dgvOperation["DisplayName", i].ToolTipText = "";
            }

            // Разбор цен по группам
            if ((Configuration_v2.GetBool("ChangePrice", false)) && (opData.TypeOperation == 2))
            {
                // Each comma-separated entry is compared as a string to the row's GroupID; with
                // the setting "5,12" and GroupID 12 the second entry matches and the price cells
                // become read-only. An entry with a leading space, such as " 12", would not match.
                var ggg = CurrentSettings_v2.GoodsGroupsChangePrice.Split(',');
                foreach (var gg in ggg)
                {
                    if (gg == ((Operation)bsOperations.Current).GroupID.ToString())
                    {
                        // Cells are only set to read-only here; nothing in this method makes them
                        // editable again.
                        dgvOperation["VatOut", i].ReadOnly = true;
                        dgvOperation["PriceOut", i].ReadOnly = true;
                        dgvOperation["Discount", i].ReadOnly = true;
                        dgvOperation["GoodTotal", i].ReadOnly = true;
                        dgvOperation["GoodVatTotal", i].ReadOnly = true;
                        break;
                    }
                }
            }

            // Подсчеты колличества и стоимости.
            foreach (Operation operation in bsOperations)
            {
                // Inventory counts only the difference between Quantity and RealQuantity rounded
                // to 3 places. With Quantity 10 and RealQuantity 7.0004 the rounded stock is
                // 7.000, so 3 is added to amount and each price is multiplied by 3 with zero
                // discount.
                if (this.opData.TypeOperation == (int)ECodeOperationType.Inventory)
                {
                    if (operation.Quantity > Math.Round(operation.RealQuantity, 3))
                    {
                        amount += operation.Quantity - Math.Round(operation.RealQuantity, 3);

                        vat += methodsOperations.CalcTotalWithDiscount(operation.VatIn, 0, operation.Quantity - Math.Round(operation.RealQuantity, 3));
                        sumWvat += methodsOperations.CalcTotalWithDiscount(operation.VatOut, 0, operation.Quantity - Math.Round(operation.RealQuantity, 3));

                        sumPurchase += methodsOperations.CalcTotalWithDiscount(operation.PriceIn, 0, operation.Quantity - Math.Round(operation.RealQuantity, 3));
                        rows += methodsOperations.CalcTotalWithDiscount(operation.PriceOut, 0, operation.Quantity - Math.Round(operation.RealQuantity, 3));
                    }
                    else if (operation.Quantity < Math.Round(operation.RealQuantity, 3))
                    {
                        // A shortfall is subtracted: Quantity 4 against RealQuantity 6 lowers
                        // amount by 2 and each sum by twice its price. Equal values add nothing.
                        amount -= Math.Round(operation.RealQuantity, 3) - operation.Quantity;

                        vat -= methodsOperations.CalcTotalWithDiscount(operation.VatIn, 0, Math.Round(operation.RealQuantity, 3) - operation.Quantity);
                        sumWvat -= methodsOperations.CalcTotalWithDiscount(operation.VatOut, 0, Math.Round(operation.RealQuantity, 3) - operation.Quantity);

                        sumPurchase -= methodsOperations.CalcTotalWithDiscount(operation.PriceIn, 0, Math.Round(operation.RealQuantity, 3) - operation.Quantity);
                        rows -= methodsOperations.CalcTotalWithDiscount(operation.PriceOut, 0, Math.Round(operation.RealQuantity, 3) - operation.Quantity);
                    }
                }
                else
                {
                    // ScrapDelivery ignores the row discount; every other non-inventory type
                    // passes the row's Discount to the total calculation.
                    decimal discount = opData.TypeOperation == (int)ECodeOperationType.ScrapDelivery ? 0 : operation.Discount;

                    // Raw quantities are summed, so amount is a quantity total, not a row count,
                    // and rows of opposite sign can cancel out to 0.
                    amount += operation.Quantity;
                    vat += methodsOperations.CalcTotalWithDiscount(operation.VatIn, discount, operation.Quantity);
                    sumWvat += methodsOperations.CalcTotalWithDiscount(operation.VatOut, discount, operation.Quantity);

                    sumPurchase += methodsOperations.CalcTotalWithDiscount(operation.PriceIn, discount, operation.Quantity);
                    rows += methodsOperations.CalcTotalWithDiscount(operation.PriceOut, discount, operation.Quantity);
                }
            }

            // Есть строки с данными.
            if (amount != 0)
            {
                // Разрешить сохранить/провести.
                if ((DocStatus == (int)EDocStatus.New) || (DocStatus == (int)EDocStatus.UnProtection))
                    ChangeStatusMenu(String.Empty, success: true);
            }
            else
            {
                // if not doc
                if (DocStatus != (int)EDocStatus.Protection)
                {
                    // if checking and moving only one row need save and view partner
                    if ((this.opData.TypeOperation == (int)ECodeOperationType.Inventory) || (this.opData.TypeOperation == (int)ECodeOperationType.Transfer))
                    {
                        if ((bsOperations.Count == 1) && (((Operation)bsOperations.Current).GoodID == 0))
                            ChangeStatusMenu("Нет данных в операции или количества нулевые, не возможно провести документ!");
                        else
                        {
                            ChangeStatusMenu(String.Empty);
                        }

                    }
                    else
                        ChangeStatusMenu("Нет данных в операции или количества нулевые, не возможно провести документ!");
                }
            }

            // Есть не зафиксированная строка.
            if ((int)dgvOperation["GoodID", 0].Value == 0)
            {
                // Есть не зарегистрированные строки, блокируем конпки.
                if (this.opData.CurrentDoc == 0)
                {
                    tsbSave.Enabled = false;
                    tsbSave.ToolTipText = "Нет ни одного товара в операци, сохранение не возможно!";

                    tsbViewPricesRules.Enabled = false;
                    tsmiCalcPrice.Enabled = false;
                }
            }
            else
            {
                // Данные зарегистрированы, открываем конпки.
                if (this.opData.CurrentDoc == 0)
                {
                    tsbSave.Enabled = true;
                    tsbSave.ToolTipText = string.Empty;

                    tsbViewPricesRules.Enabled = true;
                    tsmiCalcPrice.Enabled = true;
                }
            }

            /// Проверка цен в строках операции.
            {
                // Приходная цена больше продажной.
                if (((Operation)bsOperations.Current).PriceIn > ((Operation)bsOperations.Current).PriceOut)
                {
                    dgvOperation["PriceOut", i].Style.ForeColor = Color.Red;
                    dgvOperation["PriceOut", i].ToolTipText = "Приходная цена больше продажной.";
                }
                else
                {
                    dgvOperation["PriceOut", i].Style.ForeColor = Color.Black;
                    dgvOperation["PriceOut", i].ToolTipText = "";
                }

                // Приходная цена товара не равна приходной в номенклатуре.
                if (((Operation)bsOperations.Current).PriceIn != ((Operation)bsOperations.Current).GoodLastPriceIn)
                {
                    dgvOperation["PriceIn", i].Style.ForeColor = Color.Red;
                    dgvOperation["PriceIn", i].ToolTipText = string.Format("Изменилась приходная цена с {0:f2} на {1:f2}",
                        ((Operation)bsOperations.Current).GoodLastPriceIn, ((Operation)bsOperations.Current).PriceIn);
                }
                else
                {
                    dgvOperation["PriceIn", i].Style.ForeColor = Color.Black;
                    dgvOperation["PriceIn", i].ToolTipText = "";
                }
            }

            // Минимальноое колличество
            if (((Operation)bsOperations.Current).MinQuantity > ((Operation)bsOperations.Current).RealQuantity - ((Operation)bsOperations.Current).Quantity)
            {
                dgvOperation["MinQuantity", i].Style.ForeColor = Color.Red;
                dgvOperation["MinQuantity", i].ToolTipText = "Меньше минимального количества";
            }
            else
            {
                dgvOperation["MinQuantity", i].Style.ForeColor = Color.Black;
                dgvOperation["MinQuantity", i].ToolTipText = "";
            }

            // Маржа отрицательная
            if (((Operation)bsOperations.Current).GoodMargin < 0)
            {
                dgvOperation["GoodMargin", i].Style.ForeColor = Color.Red;
                dgvOperation["GoodMargin", i].ToolTipText = "Маржа меньше нуля";
            }
            else
            {
                dgvOperation["GoodMargin", i].Style.ForeColor = Color.Black;
                dgvOperation["GoodMargin", i].ToolTipText = "";
            }

            /// Количество товара меньше количества в операции.
            // Колличество в итоговой строке больше 0;
            if (((Operation)bsOperations.Current).TypeID != 3)
            {
                if (((Operation)bsOperations.Current).Quantity > 0)
                {
                    // Колличество не равно колличеству по фактическому журналу и знак операции, расход товара со склада и Продажа.
                    if ((((Operation)bsOperations.Current).Quantity > ((Operation)bsOperations.Current).RealQuantity) &&
                        (GetSign.SignDoc(opData.TypeOperation, (int)EColumnName.Quantity) == -1))
                    {
                        dgvOperation["Quantity", i].Style.ForeColor = Color.Red;
                        dgvOperation["Quantity", i].ToolTipText = "Количество товаров на объекте меньше количества в операции.";
                    }
                    else
                    {
                        dgvOperation["Quantity", i].Style.ForeColor = Color.Black;
                        dgvOperation["Quantity", i].ToolTipText = "";
                    }
                }
                else
                {
                    dgvOperation["Quantity", i].Style.ForeColor = Color.Black;
                    dgvOperation["Quantity", i].ToolTipText = "";
                }
            }
            else
            {
                dgvOperation["Quantity", i].Style.ForeColor = Color.Black;
                dgvOperation["Quantity", i].ToolTipText = "";
            }

            // Margin is the sale-price total minus the purchase-price total, for example 150.00 -
            // 120.00 gives 30.00.
            tsslRows.Text = $"Строк: {bsOperations.Count}";
            tsslQuantity.Text = $"Количеств: {amount:0.000}";
            tsslTotalPurchaceSum.Text = $"Сумма (приходные): {sumPurchase:0.00}";
            tsslTotalSaleSum.Text = $"Сумма (продажные): {rows:0.00}";
            tsslTotalMargin.Text = $"Маржа: {rows - sumPurchase:F2}";

            // Chooses which sums feed the totals labels and TotalSum. Inventory uses the purchase
            // sums when the InventoryPrice setting is 0 and the sale sums otherwise. The listed
            // types use the purchase sums, and all others use the sale sums.
            switch (opData.TypeOperation)
            {
                case (int)ECodeOperationType.Inventory:
                    if (CurrentSettings_v2.InventoryPrice == 0)
                    {
                        lblTotalNotVat.Text = $"Сумма: {vat:0.00} {opData.Currency.CodeISO}";
                        // The VAT label is the full sum minus the VatIn-based sum; with
                        // sumPurchase 120 and vat 100 it shows 20.00.
                        lblTotalVat.Text = $"НДС: {sumPurchase - vat:0.00} {opData.Currency.CodeISO}";
                        lblTotal.Text = $"Итого: {sumPurchase:0.00} {opData.Currency.CodeISO}";
                        // TotalSum holds the same figure shown in lblTotal.
                        TotalSum = sumPurchase;
                    }
                    else
                    {
                        lblTotalNotVat.Text = $"Сумма: {sumWvat:0.00} {opData.Currency.CodeISO}";
                        lblTotalVat.Text = $"НДС: {rows - sumWvat:0.00} {opData.Currency.CodeISO}";
                        lblTotal.Text = $"Итого: {rows:0.00} {opData.Currency.CodeISO}";
                        TotalSum = rows;
                    }
                    break;
                case (int)ECodeOperationType.Purchase:
                case (int)ECodeOperationType.WriteOff:
                case (int)ECodeOperationType.Transfer:
                case (int)ECodeOperationType.ScrapRefund:
                case (int)ECodeOperationType.RequestSupplier:
                case (int)ECodeOperationType.ConsumptionLowCost:
                case (int)ECodeOperationType.Output:
                    // Same purchase-side layout as inventory with InventoryPrice 0.
                    lblTotalNotVat.Text = $"Сумма: {vat:0.00} {opData.Currency.CodeISO}";
                    lblTotalVat.Text = $"НДС: {sumPurchase - vat:0.00} {opData.Currency.CodeISO}";
                    lblTotal.Text = $"Итого: {sumPurchase:0.00} {opData.Currency.CodeISO}";
                    TotalSum = sumPurchase;
                    break;
                default:
                    // Sale-side figures: the VatOut-based sum, the sale total minus that sum, and
                    // the sale total.
                    lblTotalNotVat.Text = $"Сумма: {sumWvat:0.00} {opData.Currency.CodeISO}";
                    lblTotalVat.Text = $"НДС: {rows - sumWvat:0.00} {opData.Currency.CodeISO}";
                    lblTotal.Text = $"Итого: {rows:0.00} {opData.Currency.CodeISO}";
                    TotalSum = rows;
                    break;
            }

            // Repaints the grid so the colours and tooltips set above show at once; it is skipped
            // when there is no current row.
            if (dgvOperation.CurrentRow != null)
                dgvOperation.Refresh();
        }

        /// <summary>
        /// Функция обработки разрешений допустимых символов для вводимых данных.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckKey(object sender, KeyPressEventArgs e)
        {
            // The sender is the editing control of the cell being typed in.
            var textbox = (DataGridViewTextBoxEditingControl)sender;
            DataGridView dgv;

            // The grid is chosen by focus; when neither grid has focus no key is filtered.
            if (dgvOperation.ContainsFocus)
                dgv = dgvOperation;
            else if (dgvSubOperation.ContainsFocus)
                dgv = dgvSubOperation;
            else return;

            // Only double and decimal columns are restricted; text columns accept any key.
            if ((dgv.Columns[dgv.CurrentCell.ColumnIndex].ValueType == typeof(double)) ||
                (dgv.Columns[dgv.CurrentCell.ColumnIndex].ValueType == typeof(decimal)))
            {
                if (textbox != null)
                {
                    // Both '.' and ',' are replaced by the first character of the configured
                    // Separator, so either key enters the decimal separator.
                    if ((e.KeyChar == '.') || (e.KeyChar == ','))
                    {
                        e.KeyChar = CurrentSettings_v2.Separator[0];
                        e.Handled = false;
                        return;
                    }
                }

                // Otherwise only digits and control keys such as Backspace pass, so a minus sign
                // cannot be typed into numeric cells.
                e.Handled = !(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar));
            }
        }

        /// <summary>
        /// Функция обработки ввода выходящего за рамки допустимых значений.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCurrent_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var dgv = (DataGridView)sender;
            // если отключен грид, выходим
            if (!dgv.Enabled) return;

            // The BindingSource is picked by grid name, so the edit is cancelled in the source
            // that backs the grid being validated.
            var bindingSource = dgv.Name == "dgvSubOperation" ? this.bsSubOperation : this.bsCurrentOperation;

            // An empty entry cancels the pending edit of the current item, then the column checks
            // below still run.
            if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
                bindingSource.CancelEdit();

            if (dgv.Columns["Quantity"].Index == e.ColumnIndex)
            {
                // A value that does not parse leaves qty at 0, which passes both checks below.
                decimal.TryParse(dgv["Quantity", e.RowIndex].EditedFormattedValue.ToString(), out decimal qty);

                // Fractions are refused for goods that are not weighed: 2.5 % 1 is 0.5, so the
                // edit is cancelled. The check uses the source's current item rather than
                // e.RowIndex.
                if ((!((Operation)bindingSource.Current).Good.IsWeight) && ((qty % 1) != 0))
                {
                    bindingSource.CancelEdit();
                    return;
                }
                else
                {
                    // Values of 9999999 or more need confirmation; No reverts the edit, Yes keeps
                    // it and writes a warning to the application log.
                    if (qty >= 9999999)
                    {
                        if (MessageBox.Show("Введено большое значение для количества, оно правильное?", "Внимание!",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            bindingSource.CancelEdit();
                            return;
                        }
                        else
                        {
                            ApplicationLog.AddRecord($"Пользователь подтвердил ввод в количество знаничения: {qty}", ELogStatus.Warning);
                        }
                    }
                }
            }
            else if ((dgv.Columns["PriceIn"].Index == e.ColumnIndex) || (dgv.Columns["VatIn"].Index == e.ColumnIndex) ||
                (dgv.Columns["PriceOut"].Index == e.ColumnIndex))
            {
                decimal.TryParse(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out decimal price);

                if (price >= 9999999)
                {
                    if (MessageBox.Show("Указана большая цена, она правильная?", "Внимание!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        bindingSource.CancelEdit();
                        return;
                    }
                    else
                    {
                        ApplicationLog.AddRecord($"Пользователь подтвердил ввод в цену знаничения: {price}", ELogStatus.Warning);
                    }
                }
            }
        }

        private bool IsAutoSave = false;

        private void FOperations_FormClosing(object sender, FormClosingEventArgs e)
        {
            // isClose stays true while CloseOperation runs and is reset to false when closing is
            // refused.
            this.isClose = true;
            // If CloseOperation returns false the close is cancelled; form settings are saved on
            // both paths.
            if (!CloseOperation())
            {
                this.Serializing();
                e.Cancel = true;
                this.isClose = false;
                return;
            }
            this.Serializing();
        }

        /// <summary>
        /// Поиск сотрудника по введенному тексту.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbUser_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter starts the search.
            if (e.KeyCode != Keys.Enter) return;

            var textBox = sender as TextBox;

            // When FindMulti finds an employee it is stored in opData.Employee and its display
            // name replaces the typed text.
            if (User_v3.FindMulti(textBox.Text, out User_v3 user))
            {
                opData.Employee = user;
                textBox.Text = opData.Employee.DisplayName;

                if (dgvOperation.Enabled)
                {
                    // Focus goes to the first row's name cell when the grid is enabled; otherwise
                    // it goes to the partner box.
                    dgvOperation["DisplayName", 0].Selected = true;
                    dgvOperation.Select();
                    return;
                }

                tbPartner.Focus();
                return;
            }

            // Сотрудник не найден, открываем справочник.
            CurrentSettings_v2.UserText = textBox.Text;
            OpenDictionaryUsers();
        }

        private void dgvOperation_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A row-header click switches to keystroke/F2 editing and ends any edit, so selecting
            // a whole row does not open a cell editor.
            dgvOperation.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            dgvOperation.EndEdit();
        }

        private void dgvOperation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A cell click restores EditOnEnter and opens the editor at once, undoing the
            // row-header mode above.
            dgvOperation.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvOperation.BeginEdit(false);
        }

        /// <summary>
        /// Запрет удаления единственной строки операции.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCurrent_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            var dgv = (DataGridView)sender;
            // The row count comes from the BindingSource behind the grid that raised the event.
            var count = dgv.Name == "dgvSubOperation" ? bsSubOperation.Count : bsCurrentOperation.Count;

            // Deleting the last remaining row is refused with an error message.
            if (count == 1)
            {
                AppLogs.MessageLog("Нелья удалить единственную строку в операции.", ELogStatus.Error, true);
                e.Cancel = true;
            }

            // On every path, whether or not the delete goes ahead, the current cell moves to
            // DisplayName in the same row and editing starts.
            dgv.CurrentCell = dgv["DisplayName", dgv.CurrentCell.RowIndex];
            dgv.EditMode = DataGridViewEditMode.EditOnEnter;
            dgv.BeginEdit(false);
        }

        private void btnSelectTransferObject_Click(object sender, EventArgs e)
        {
            // Opens the object dictionary with true for the transfer object selection.
            OpenDictionaryObjects(true);
        }

        /// <summary>
        /// Сохранение настроек формы.
        /// </summary>
        private void Serializing()
        {
            try
            {
                // lastPayType is stored with the menu toggles so the next form of the same
                // operation type starts with it.
                var data = new SerializationData { FormOperations = new FormOperations { LastPayType = lastPayType } };
                var headerMenu = new List<DictMenu>();

                data.FormOperations.IsPrintDocs = tsmiPrintDocs.Checked;
                data.FormOperations.IsAutoSave = tsmiAutoSave.Checked;
                data.FormOperations.IsEnterQuantity = tsmiEnterQuantity.Checked;
                data.FormOperations.IsChangePrepay = tsmiChangePrepay.Checked;

                // Видимость и порядок колонок.
                foreach (DataGridViewColumn column in dgvOperation.Columns)
                    headerMenu.Add(new DictMenu { Name = column.Name, Checked = column.Visible, DisplayIndex = column.DisplayIndex });

                data.FormOperations.GridHeaderMenu = headerMenu;

                // The key joins the form name and the operation type, so a form named X with type
                // 2 saves under X2.
                Serializing_v2.Save(this.Name + opData.TypeOperation.ToString(), data, false);
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so a failed save does not stop the form from
                // closing.
                AppLogs.MessageLog(ex, "Сериализация формы операции", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Загрузка настроек формы.
        /// </summary>
        private void Deserializing()
        {
            try
            {
                // Without stored data for this key the designer defaults stay in place.
                if (!Serializing_v2.Load(this.Name + opData.TypeOperation.ToString(), out SerializationData data)) return;

                lastPayType = data.FormOperations.LastPayType;
                tsmiPrintDocs.Checked = data.FormOperations.IsPrintDocs;
                tsmiAutoSave.Checked = data.FormOperations.IsAutoSave;
                tsmiEnterQuantity.Checked = data.FormOperations.IsEnterQuantity;
                tsmiChangePrepay.Checked = data.FormOperations.IsChangePrepay;

                foreach (DictMenu menu in data.FormOperations.GridHeaderMenu)
                {
                    // Stored columns no longer present in the grid are skipped.
                    if (dgvOperation.Columns[menu.Name] == null) continue;

                    // When HideGoodPriceIn is true, which is also its default, VatIn and PriceIn
                    // stay hidden whatever visibility was stored.
                    if ((menu.Name == "VatIn") || (menu.Name == "PriceIn"))
                    {
                        // Скрытие приходных цен.
                        if (Configuration_v2.GetBool("HideGoodPriceIn", true))
                        {
                            dgvOperation.Columns[menu.Name].Visible = false;
                            continue;
                        }
                    }

                    dgvOperation.Columns[menu.Name].Visible = menu.Checked;

                    // A stored DisplayIndex of 0 is not applied, so such a column keeps its
                    // designer position.
                    if (menu.DisplayIndex > 0)
                        dgvOperation.Columns[menu.Name].DisplayIndex = menu.DisplayIndex;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Десериализация формы операции", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Отмена ввода пустого значения в числовую колонку.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCurrent_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Errors not tied to a column are ignored.
            if (e.ColumnIndex == -1) return;

            var dgv = (DataGridView)sender;

            if ((dgv.Columns[e.ColumnIndex].ValueType == typeof(double)) ||
                (dgv.Columns[e.ColumnIndex].ValueType == typeof(decimal)))
            {
                // An empty or whitespace value in a numeric column reverts the edit in the
                // matching source and sets e.Cancel.
                if (string.IsNullOrWhiteSpace(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString()))
                {
                    if (dgv.Name == "dgvSubOperation")
                        bsSubOperation.CancelEdit();
                    else
                        bsCurrentOperation.CancelEdit();

                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Заполнение операции из файла.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiSelectedGoodsInFile_Click(object sender, EventArgs e)
        {
            try
            {
                // CSV is offered first, with an option for all files; cancelling either dialog
                // aborts the import with no change.
                ofdImportFile.Filter = "CSV файл|*.csv|Все файлы|*.*";
                if (ofdImportFile.ShowDialog(this) != DialogResult.OK) return;

                EDataType dataType;
                using (var fSelectElement = new FSelectElement())
                {
                    if (fSelectElement.ShowDialog() != DialogResult.OK) return;

                    // The chosen data type decides the record shape: barcode only, barcode with
                    // quantity, or code with quantity.
                    dataType = fSelectElement.DataType;
                }

                tsslStatus.Text = "Выполняется заполнение операции из файла";
                // The grid is hidden during the import; it is shown again after the loop or in the
                // catch block.
                dgvOperation.Visible = false;

                // Штрихкоды не найденных товаров.
                var notFoundBarcodes = new List<string>();

                using (var reader = new StreamReader(ofdImportFile.FileName))
                using (var csv = new CsvReader(reader))
                {
                    // Records are semicolon-separated with no header line, and blank lines are
                    // skipped.
                    csv.Configuration.IgnoreBlankLines = true;
                    csv.Configuration.HasHeaderRecord = false;
                    csv.Configuration.Delimiter = ";";

                    switch (dataType)
                    {
                        case EDataType.Barcode:
                            foreach (DataCollection record in csv.GetRecords<DataCollection>())
                            {
                                // An existing empty row is reused when FindEmptyRow finds one;
                                // otherwise a new row is added, so each record fills one row.
                                if (!methodsOperations.FindEmptyRow(bsCurrentOperation))
                                    bsCurrentOperation.AddNew();

                                // A barcode that finds no good is logged and kept for the
                                // quick-create dialog shown after the import.
                                if (!SearchGood_v2(record.Barcode, null, true))
                                {
                                    notFoundBarcodes.Add(record.Barcode);
                                    AppLogs.MessageLog($"Товар с штрихкодом [{record.Barcode}] не был найден и добавлен.", ELogStatus.Error, false);
                                }
                                else
                                    CalcTotalRow(null, null);
                            }
                            break;
                        case EDataType.BarcodeQuantity:
                            foreach (DataCollection_v2 record in csv.GetRecords<DataCollection_v2>())
                            {
                                if (!methodsOperations.FindEmptyRow(bsCurrentOperation))
                                    bsCurrentOperation.AddNew();

                                if (!SearchGood_v2(record.Barcode, null, true))
                                {
                                    notFoundBarcodes.Add(record.Barcode);
                                    AppLogs.MessageLog($"Товар с штрихкодом [{record.Barcode}] не был найден и добавлен.", ELogStatus.Error, false);
                                }
                                else
                                {
                                    ((Operation)bsCurrentOperation.Current).Quantity = record.Quantity;
                                    CalcTotalRow(null, null);
                                }
                            }
                            break;
                        case EDataType.CodeQuantity:
                            foreach (DataCollection_v3 record in csv.GetRecords<DataCollection_v3>())
                            {
                                if (!methodsOperations.FindEmptyRow(bsCurrentOperation))
                                    bsCurrentOperation.AddNew();

                                // Codes are searched as text through the same lookup; codes not
                                // found are only logged and are not offered for quick creation.
                                if (!SearchGood_v2(record.Code.ToString(), null, true))
                                {
                                    AppLogs.MessageLog($"Товар с кодом {record.Code} не был найден и добавлен.", ELogStatus.Error, false);
                                }
                                else
                                {
                                    ((Operation)bsCurrentOperation.Current).Quantity = record.Quantity;
                                    CalcTotalRow(null, null);
                                }
                            }
                            break;
                    }
                }

                dgvOperation.Visible = true;
                tsslStatus.Text = string.Empty;

                // The last visible row becomes current, which puts the cursor after the imported
                // rows.
                int lastRow = dgvOperation.Rows.GetLastRow(DataGridViewElementStates.Visible);
                dgvOperation.CurrentCell = dgvOperation["DisplayName", lastRow];

                ApplicationLog.AddRecord(AppLogs.MessageLog($"Выполнено заполнение из файла: {ofdImportFile.FileName}", ELogStatus.Error, true), ELogStatus.Error);

                // Быстрое создание не найденных товаров.
                if ((notFoundBarcodes != null) && (notFoundBarcodes.Count > 0))
                {
                    // Goods not found by barcode are passed to the quick-create form, which is
                    // shown modally.
                    using (var fFastCreateGoods = new FFastCreateGoods(1, notFoundBarcodes))
                    {
                        fFastCreateGoods.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // On any error the grid and status text are restored and the exception is logged.
                dgvOperation.Visible = true;
                tsslStatus.Text = string.Empty;
                AppLogs.MessageLog(ex, "Метод [FOperations.tsmiSelectedGoodsInFile]", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Нумерация строк в заголовках.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            var dgv = (DataGridView)sender;
            // Headers show 1-based numbers, so row index 0 shows "1".
            var number = (e.RowIndex + 1).ToString();
            object value = dgv.Rows[e.RowIndex].HeaderCell.Value;

            // The header is written only when its value differs, so rows that move after a delete
            // or insert are renumbered on the next paint.
            if ((value == null) || !value.Equals(number))
                dgv.Rows[e.RowIndex].HeaderCell.Value = number;
        }

        /// <summary>
        /// Restored by Deserializing and written back by Serializing.
        /// </summary>
        private int lastPayType = 0;
    }
}
