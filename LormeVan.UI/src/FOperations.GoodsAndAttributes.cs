using FastColoredTextBoxNS;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.Resources;
using LormeVan.UI.DialogForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FOperations : Form
    {
        private bool OpenDictionaryGoods(BindingSource bsOperation = null, int goodId = 0, string filter = "", string specialFilter = "", bool isOpenAnalogs = true)
        {
            bsOperation = bsOperation ?? bsCurrentOperation;
            using (FDictionary frm = new FDictionary(filter, specialFilter, true))
            {
                frm.TypeData = 2;
                frm.PriceGroupID = opData.PriceGroupID;
                frm.TypeChange = 5;
                frm.ObjectID = opData.Object.ID;
                frm.TypeOperation = opData.TypeOperation;
                frm.selectedRecordId = goodId;
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return false;

                // The catalog returns either full Items in bsSelect or plain goods in
                // selectedItems. Only one of the two result sets is handled, with bsSelect taking
                // precedence.
                if (frm.bsSelect.Count == 0 && (frm.selectedItems == null || frm.selectedItems.Count == 0))
                    return false;

                if (frm.bsSelect.Count > 0)
                {
                    foreach (Item item in frm.bsSelect)
                    {
                        // Certificate, top-up and activation goods are rejected for receipts,
                        // stocktakes, production, transfers and movement corrections. Other goods
                        // from the same selection are still added, and the method still returns
                        // true.
                        if (item.Good.TypeID == (int)EGoodType.Серт_Посуд ||
                            item.Good.TypeID == (int)EGoodType.Пополнение ||
                            item.Good.TypeID == (int)EGoodType.Активация)
                        {
                            if (opData.OperType == ECodeOperationType.Purchase ||
                                opData.OperType == ECodeOperationType.Purchase ||
                                opData.OperType == ECodeOperationType.Inventory ||
                                opData.OperType == ECodeOperationType.Production ||
                                opData.OperType == ECodeOperationType.Transfer ||
                                opData.OperType == ECodeOperationType.КорректировкаДвиженийТоваров)
                            {
                                AppLogs.MessageLog(string.Format(Lang.НайденныйТоварТипНеМожетУчаствоватьВПриходеПереучётеПроизводствеИлиПеремещении,
                                                    Translate_v2.Get(((EGoodType)item.Good.TypeID).ToString())), ELogStatus.Error, showInfo: true);
                                continue;
                            }
                        }

                        // An existing empty row is reused before a new one is added, so each
                        // selected good lands on its own line.
                        if (!methodsOperations.FindEmptyRow(bsOperation))
                            bsOperation.AddNew();

                        SelectGood_v2(bsOperation, item, filter, isOpenAnalogs);
                        // Totals are computed after SelectGood_v2 because they read the row that
                        // is Current at that moment.
                        CalcTotalRow();
                        CalcSumItemAdd();
                    }

                    frm.bsSelect.Clear();
                    frm.bsSelect.Dispose();
                }
                else
                {
                    foreach (Good_v3 item in frm.selectedItems)
                    {
                        if (item.TypeID == (int)EGoodType.Серт_Посуд ||
                            item.TypeID == (int)EGoodType.Пополнение ||
                            item.TypeID == (int)EGoodType.Активация)
                        {
                            if (opData.OperType == ECodeOperationType.Purchase ||
                                opData.OperType == ECodeOperationType.Purchase ||
                                opData.OperType == ECodeOperationType.Inventory ||
                                opData.OperType == ECodeOperationType.Production ||
                                opData.OperType == ECodeOperationType.Transfer ||
                                opData.OperType == ECodeOperationType.КорректировкаДвиженийТоваров)
                            {
                                AppLogs.MessageLog(string.Format(Lang.НайденныйТоварТипНеМожетУчаствоватьВПриходеПереучётеПроизводствеИлиПеремещении,
                                                    Translate_v2.Get(((EGoodType)item.TypeID).ToString())), ELogStatus.Error, showInfo: true);
                                continue;
                            }
                        }

                        if (!methodsOperations.FindEmptyRow(bsOperation))
                            bsOperation.AddNew();

                        lastSelectedGoodId = item.ID;

                        Item new_item = new Item(item);
                        if (item.IsMeasureWeight)
                        {
                            // Weight goods take their quantity from scale 0. If it reads zero and
                            // back entry is enabled, the user is asked. A cancelled prompt leaves
                            // the quantity at zero.
                            new_item.Quantity = DeviceManager.Devices_v2.GetWeight(0);
                            new_item.IsManualQuantity = true;
                            if (new_item.Quantity == decimal.Zero && CurrentSettings_v2.EnterQuantityBack)
                            {
                                FCheckPrice frmPrice = new FCheckPrice(ETypeEnterValue.Quantity, false, "", new_item.Good);
                                if (frmPrice.ShowDialog(this) == DialogResult.OK)
                                {
                                    new_item.Quantity = frmPrice.NewValue;
                                    new_item.IsManualQuantity = true;
                                }
                            }
                        }

                        SelectGood_v2(bsOperation, new_item, filter, isOpenAnalogs);
                        CalcTotalRow(bsOperation);
                        CalcSumItemAdd();
                    }

                    frm.selectedItems.Clear();
                }
            }

            // This commits the edit on the last row filled from the selection.
            bsOperation.EndEdit();

            return true;
        }

        private void dgvCurrent_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            int col = dgv.CurrentCell.ColumnIndex;

            // The key filter is attached only to numeric columns.
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKey);
            if (dgv.Columns[col].ValueType == typeof(decimal) || dgv.Columns[col].ValueType == typeof(double))
            {
                e.Control.KeyPress += new KeyPressEventHandler(CheckKey);
            }

            if (CurrentSettings_v2.FastSearchGood && e.Control is TextBox textBox)
            {
                if (dgv.CurrentCell.ColumnIndex == dgv.Columns["DisplayName"].Index)
                {
                    textBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    textBox.AutoCompleteCustomSource = ListDisplayName;
                    textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                }
                else
                {
                    // The grid reuses its TextBox editing control across columns, so the name
                    // suggestions are cleared here to keep them out of other columns.
                    textBox.AutoCompleteCustomSource = null;
                }
            }
        }

        /// <summary>
        /// Returning true consumes the key. Every path that does not handle it passes it to the
        /// base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                DataGridView dgv;
                BindingSource bsCurr;

                if (dgvOperation.ContainsFocus)
                {
                    dgv = dgvOperation;
                    bsCurr = bsCurrentOperation;
                }
                else if (dgvSubOperation.ContainsFocus)
                {
                    dgv = dgvSubOperation;
                    bsCurr = bsSubOperation;
                }
                else
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                // Read-only or disabled grids and a missing current cell get default key handling.
                if (!dgv.ContainsFocus) return base.ProcessCmdKey(ref msg, keyData);
                if (dgv.ReadOnly) return base.ProcessCmdKey(ref msg, keyData);
                if (!dgv.Enabled) return base.ProcessCmdKey(ref msg, keyData);
                if (dgv.CurrentCell == null) return base.ProcessCmdKey(ref msg, keyData);

                switch (keyData)
                {
                    case Keys.Enter:
                        {
                            int col = dgv.CurrentCell.ColumnIndex;
                            int row = dgv.CurrentCell.RowIndex;
                            // The last displayed, visible, non-read-only column marks the end of a
                            // row for Enter navigation.
                            DataGridViewColumn lastCol = dgv.Columns.GetLastColumn(DataGridViewElementStates.Displayed | DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly);
                            int lastColIndex = lastCol != null ? lastCol.Index : col;

                            // Enter on the last editable cell of a row that has a good moves to
                            // the name cell of the next row, appending a row at the end of the
                            // grid. If Good is null, the lifted comparison is false.
                            if (col == lastColIndex && ((Operation)bsCurr.Current).Good?.ID > 0)
                            {
                                if (dgv.Rows.Count <= (row + 1))
                                    bsCurr.Add(new Operation());
                                dgv.CurrentCell = dgv["DisplayName", (row + 1)];
                                return true;
                            }

                            string enterText = dgv["DisplayName", row].EditedFormattedValue.ToString();
                            string currentValue = string.IsNullOrWhiteSpace(dgv["DisplayName", row].Value?.ToString()) ? string.Empty : dgv["DisplayName", row].Value.ToString();
                            bool isEmptyGood = (int)dgv["GoodID", row].Value == 0;
                            bool isEqualName = enterText == currentValue;

                            // A search runs only from the name column, and only when the row has
                            // no good yet or the typed text differs from the stored name.
                            if (dgv["DisplayName", row].ColumnIndex == col && (isEmptyGood || !isEqualName))
                            {
                                // A failed search consumes the key, so the cursor stays on the
                                // name cell.
                                if (!SearchGood_v2(enterText, bsCurr))
                                    return true;

                                DataGridViewColumn nextCol = dgv.Columns.GetNextColumn(dgv.CurrentCell.OwningColumn, DataGridViewElementStates.Displayed | DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly);
                                int nextColIndex = nextCol != null ? nextCol.Index : lastColIndex;

                                if (GeneratedBarcode.IsValidBarcode(enterText) || enterText.Length == 150)
                                {
                                    // Only rows whose Good has ID 0 count as empty here. A row
                                    // whose Good is null does not match. When nothing matches,
                                    // IndexOf returns -1 and a new row is appended below.
                                    Operation emptyRow = (bsCurr.List.OfType<Operation>().ToList()).Find(f => f.Good?.ID == 0);
                                    int idxEmptyRow = bsCurr.IndexOf(emptyRow);
                                    if (idxEmptyRow != -1)
                                    {
                                        if (bshgEnterQuantity.Checked == Krypton.Toolkit.ButtonCheckState.Unchecked)
                                        {
                                            FCheckPrice frm = new FCheckPrice(ETypeEnterValue.Quantity);
                                            if (frm.ShowDialog() == DialogResult.OK)
                                                ((Operation)bsCurr.Current).Quantity += frm.NewValue - (decimal)CurrentSettings_v2.DefaultQuantity;
                                        }

                                        // A scan always leaves the cursor on an empty row, so the
                                        // next scan starts a new line instead of overwriting this
                                        // one.
                                        bsCurr.Position = idxEmptyRow;
                                        dgv.CurrentCell = dgv["DisplayName", idxEmptyRow];
                                        return true;
                                    }
                                    bsCurr.Add(new Operation());
                                    if (bshgEnterQuantity.Checked == Krypton.Toolkit.ButtonCheckState.Unchecked)
                                    {
                                        FCheckPrice frm = new FCheckPrice(ETypeEnterValue.Quantity);
                                        if (frm.ShowDialog() == DialogResult.OK)
                                            ((Operation)bsCurr.Current).Quantity = frm.NewValue;
                                    }

                                    dgv.CurrentCell = dgv["DisplayName", dgv.Rows.GetLastRow(DataGridViewElementStates.None)];
                                    return true;
                                }

                                // After a manual name search, a blank name keeps the cursor on the
                                // name cell. Otherwise it moves to the next editable column, or to
                                // the last one when none follows.
                                dgv.CurrentCell = string.IsNullOrWhiteSpace(dgv["DisplayName", row].EditedFormattedValue.ToString())
                                                                                    ? dgv["DisplayName", row]
                                                                                    : dgv[nextColIndex, row];
                                return true;
                            }
                            if (!string.IsNullOrWhiteSpace(enterText))
                            {
                                DataGridViewColumn nextCol = dgv.Columns.GetNextColumn(dgv.CurrentCell.OwningColumn, DataGridViewElementStates.Displayed | DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly);
                                int nextColIndex = nextCol != null ? nextCol.Index : lastColIndex;

                                dgv.CurrentCell = dgv[nextColIndex, row];
                                return true;
                            }
                            // Enter on an empty name cell discards the pending edit of the row.
                            bsCurr.CancelEdit();
                            return true;
                        }
                    case Keys.Insert:
                        {
                            // Insert reuses an existing empty row and jumps to the row at the
                            // binding position instead of adding another.
                            if (!methodsOperations.FindEmptyRow(bsCurr))
                            {
                                int last_index = bsCurr.Add(new Operation());
                                dgv.CurrentCell = dgv["DisplayName", last_index];
                                return true;
                            }
                            dgv.CurrentCell = dgv["DisplayName", bsCurr.Position];
                            return true;
                        }
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged without a message to the user, and the key falls back to
                // default handling.
                AppLogs.MessageLog(ex, "Метод [FOperations.ProcessCmdKey]", showInfo: false);
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private void OpenCalcPriceSpecial()
        {
            Operation current_opers = (Operation)bsCurrentOperation.Current;
            // The special price calculation opens only for a row that has a good chosen.
            if (current_opers == null || (current_opers.Good == null) || (current_opers.Good.ID == 0))
                return;

            using (DialogForms.FCalcPriceOutSpecial frm_special = new DialogForms.FCalcPriceOutSpecial(opData, current_opers))
            {
                frm_special.ShowDialog(this);
            }
        }

        /// <summary>
        /// This picks the oldest batch with stock left and fills the current line with it. It
        /// returns false for receipts, for work methods other than 1, or when no batch has stock,
        /// so the caller falls back to manual batch choice.
        /// </summary>
        private bool SelectAttributeFIFO(int goodId)
        {
            if (opData.OperType == ECodeOperationType.Purchase)
                return false;

            if (CurrentSettings_v2.WorkMethod != 1)
                return false;

            IEnumerable<GoodAttribute_v3> attributes = TeltaRexData.Attributes.Where(a => a.GoodID == goodId);

            DataTable attributesExp = new DataTable();
            attributesExp.Columns.Add("AttributeID", typeof(int));
            attributesExp.Columns.Add("AttributeDate", typeof(DateTime));
            attributesExp.Columns.Add("Value");
            attributesExp.Columns.Add("PriceIn", typeof(decimal));
            attributesExp.Columns.Add("PriceOut", typeof(decimal));

            foreach (GoodAttribute_v3 attribute in attributes)
            {
                // Only batches whose Grouping parses as a date take part, since that date sets the
                // oldest-first order.
                if (DateTime.TryParse(attribute.Grouping, out DateTime attrData))
                {
                    GoodStore goodStore = opData.store.FirstOrDefault(s => s.GoodID == goodId && s.AttributeID == attribute.ID);
                    if (goodStore != null)
                    {
                        decimal quantity = goodStore.Quantity;
                        if (quantity <= 0) continue;

                        // Remaining batch stock is the store quantity minus what this document
                        // already takes from the same batch. For example, 10 in store with lines
                        // of 4 and 6 leaves 0, so the batch is skipped.
                        foreach (Operation oper in bsCurrentOperation)
                        {
                            if (oper.Good?.ID == goodId && oper.AttributeID == attribute.ID)
                                quantity -= oper.Quantity;
                        }
                        if (quantity <= 0) continue;

                        attributesExp.Rows.Add(attribute.ID, attrData, attribute.Value, attribute.PriceIn, attribute.PriceOut);
                    }
                }
            }

            if (attributesExp.Rows.Count == 0)
                return false;

            // The sort is ascending by batch date, so the first row is the oldest batch that still
            // has stock.
            attributesExp.DefaultView.Sort = "AttributeDate";
            attributesExp = attributesExp.DefaultView.ToTable();
            DataRow attrFifo = attributesExp.AsEnumerable().First();
            if (attrFifo == null)
                return false;

            Good_v3 good = Good_v3.Get(goodId);
            // The batch purchase price replaces the catalog price unless it is zero.
            good.PriceIn = Convert.ToDecimal(attrFifo["PriceIn"]) == decimal.Zero ? good.PriceIn : Convert.ToDecimal(attrFifo["PriceIn"]);

            Item item = new Item(good)
            {
                Attribute = new GoodAttribute_v3()
                {
                    ID = (int)attrFifo["AttributeID"],
                    Value = attrFifo["Value"].ToString(),
                    PriceOut = (decimal)attrFifo["PriceOut"]
                },
            };

            SelectGood_v2(bsCurrentOperation, item, string.Empty, false, false);
            dgvOperation.Columns["AttributeValue"].Visible = true;
            CalculateDifferentPrice(null, null);

            return true;
        }

        /// <summary>
        /// This returns true once a batch was applied to one or more lines. It returns false when
        /// the good is not type 2, already has a batch, or the dialog was cancelled.
        /// </summary>
        private bool OpenAttributes_v2(BindingSource bsOperation, Item item, string textSearch = "")
        {
            if (item.Good.TypeID != 2)
                return false;

            if (item.Attribute != null)
                return false;

            // Automatic oldest-first choice is tried before any dialog. Success ends the batch
            // selection here.
            if (SelectAttributeFIFO(item.Good.ID))
                return true;

            List<GoodAttribute_v3> attributes = null;

            // In receipts and stocktakes with the toggle checked, a batch named by the current
            // timestamp is created instead of being chosen. For example, a value looks like
            // 20240131_154500.
            if (CurrentSettings_v2.WorkMethod == 1 &&
                bshgSelectAttribute.Checked == Krypton.Toolkit.ButtonCheckState.Checked)
            {
                if (opData.OperType == ECodeOperationType.Purchase || opData.OperType == ECodeOperationType.Inventory)
                {
                    GoodAttribute_v3 ranAttr = new GoodAttribute_v3()
                    {
                        Value = DateTime.Now.ToString("yyyyMMdd_HHmmss"),
                        ExpirationDate = DateTime.Now,
                        GoodID = item.Good.ID
                    };
                    item.Attribute = ranAttr;

                    SelectGood_v2(bsOperation, item, string.Empty, false, false);
                    dgvOperation.Columns["AttributeValue"].Visible = true;
                    AddAttribute(ranAttr);
                    return true;
                }
            }

            using (FAttributes frm = new FAttributes(item, opData, textSearch))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return false;

                attributes = frm.selectedAttributes;
                if (frm.isNewAttribute)
                {
                    item.Attribute = frm.goodAttribute;
                    SelectGood_v2(bsOperation, item, string.Empty, false, false);
                    dgvOperation.Columns["AttributeValue"].Visible = true;
                    AddAttribute(frm.goodAttribute);
                    return true;
                }
            }

            if (attributes == null)
                return false;

            // Each chosen batch gets its own line and its own Item, so every row keeps its own
            // attribute.
            foreach (GoodAttribute_v3 attribute in attributes)
            {
                if (!methodsOperations.FindEmptyRow(bsCurrentOperation))
                    bsCurrentOperation.AddNew();

                item.Good.PriceIn = attribute.PriceIn == decimal.Zero ? item.Good.PriceIn : attribute.PriceIn;
                item.Attribute = attribute;

                Item new_item = new Item(item.Good);
                new_item.Good.PriceIn = attribute.PriceIn == decimal.Zero ? new_item.Good.PriceIn : attribute.PriceIn;
                new_item.Attribute = attribute;

                SelectGood_v2(bsOperation, new_item, string.Empty, false, false);
                dgvOperation.Columns["AttributeValue"].Visible = true;
                CalculateDifferentPrice(null, null);
            }

            return true;
        }

        private void CalcTotalRow(BindingSource bsOperations = null, Operation op = null)
        { 
            if (bsOperations == null)
                bsOperations = bsCurrentOperation;
            // Nothing is computed when the source has no current row, even if op is given.
            if (bsOperations.Current == null)
                return;
            if (op == null)
                op = (Operation)bsOperations.Current;

            switch (opData.TypeOperation)
            {
                case (int)ECodeOperationType.Purchase:
                    // A receipt passes zero instead of Discount because that field holds the
                    // markup here and must not reduce the totals.
                    op.GoodAnotherTotal = GlobalCommon.GetTotalWithMargin(op.PriceOut, decimal.Zero, op.Quantity);
                    op.GoodVatTotal = GlobalCommon.GetTotalWithMargin(op.VatIn, decimal.Zero, op.Quantity);
                    op.GoodTotal = GlobalCommon.GetTotalWithMargin(op.PriceIn, decimal.Zero, op.Quantity);
                    op.TotalVAT = methodsOperations.CalcVatSum(op.PriceIn, op.VatIn, op.Quantity);
                    break;

                case (int)ECodeOperationType.Transfer:
                case (int)ECodeOperationType.КорректировкаДвиженийТоваров:
                    op.GoodAnotherTotal = GlobalCommon.GetTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity);
                    op.GoodVatTotal = GlobalCommon.GetTotalWithDiscount(op.VatIn, op.Discount, op.Quantity);
                    op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.PriceIn, op.Discount, op.Quantity);
                    op.TotalVAT = methodsOperations.CalcVatSum(op.PriceIn, op.VatIn, op.Quantity);
                    break;

                case (int)ECodeOperationType.Inventory:
                    // RealQuantity is rounded to 3 places before it is compared and before
                    // differences are taken. For example, a count of 10 against 12.0004 on record
                    // gives a difference of -2, so the totals come out negative for a shortage.
                    if (op.Quantity != Math.Round(op.RealQuantity, 3))
                    {
                        // InventoryPrice 0 values the difference at PriceOut in GoodAnotherTotal
                        // and at PriceIn in GoodTotal. Any other value swaps these and takes VAT
                        // from the outgoing side.
                        if (CurrentSettings_v2.InventoryPrice == 0)
                        {
                            op.GoodAnotherTotal = GlobalCommon.GetTotalWithDiscount(op.PriceOut, decimal.Zero, op.Quantity - Math.Round(op.RealQuantity, 3));
                            // GoodAnotherTotal2 always values the full counted quantity, not the
                            // difference.
                            op.GoodAnotherTotal2 = GlobalCommon.GetTotalWithDiscount(op.PriceOut, decimal.Zero, op.Quantity);
                            op.GoodVatTotal = GlobalCommon.GetTotalWithDiscount(op.VatIn, decimal.Zero, op.Quantity - Math.Round(op.RealQuantity, 3));
                            op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.PriceIn, decimal.Zero, op.Quantity - Math.Round(op.RealQuantity, 3));
                            op.TotalVAT = methodsOperations.CalcVatSum(op.PriceIn, op.VatIn, op.Quantity - Math.Round(op.RealQuantity, 3));
                        }
                        else
                        {
                            op.GoodAnotherTotal = GlobalCommon.GetTotalWithDiscount(op.PriceIn, decimal.Zero, op.Quantity - Math.Round(op.RealQuantity, 3));
                            op.GoodAnotherTotal2 = GlobalCommon.GetTotalWithDiscount(op.PriceIn, decimal.Zero, op.Quantity);
                            op.GoodVatTotal = GlobalCommon.GetTotalWithDiscount(op.VatOut, decimal.Zero, op.Quantity - Math.Round(op.RealQuantity, 3));
                            op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.PriceOut, decimal.Zero, op.Quantity - Math.Round(op.RealQuantity, 3));
                            op.TotalVAT = methodsOperations.CalcVatSum(op.PriceOut, op.VatOut, op.Quantity - Math.Round(op.RealQuantity, 3));
                        }
                    }
                    else
                    {
                        // When the count matches the record, there is no difference to value, so
                        // only the counted-quantity total stays non-zero.
                        op.TotalVAT = decimal.Zero;
                        op.GoodVatTotal = decimal.Zero;
                        op.GoodAnotherTotal = decimal.Zero;
                        op.GoodAnotherTotal2 = CurrentSettings_v2.InventoryPrice == 0 ?
                            GlobalCommon.GetTotalWithDiscount(op.PriceOut, decimal.Zero, op.Quantity) :
                            GlobalCommon.GetTotalWithDiscount(op.PriceIn, decimal.Zero, op.Quantity);
                        op.GoodTotal = decimal.Zero;
                    }
                    break;

                case (int)ECodeOperationType.Приход_Ранний:
                case (int)ECodeOperationType.Приход_Ранний2:
                case (int)ECodeOperationType.RefundSupplier:
                    op.GoodAnotherTotal = GlobalCommon.GetTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity);
                    op.GoodVatTotal = GlobalCommon.GetTotalWithDiscount(op.VatIn, op.Discount, op.Quantity);
                    op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.PriceIn, op.Discount, op.Quantity);
                    op.TotalVAT = methodsOperations.CalcVatSum(op.PriceIn, op.VatIn, op.Quantity);
                    break;

                // All other types, sales included, compute totals and VAT from the outgoing price
                // and subtract the line discount.
                default:
                    op.GoodAnotherTotal = GlobalCommon.GetTotalWithDiscount(op.PriceIn, op.Discount, op.Quantity);
                    op.GoodVatTotal = GlobalCommon.GetTotalWithDiscount(op.VatOut, op.Discount, op.Quantity);
                    op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity);
                    op.TotalVAT = methodsOperations.CalcVatSum(op.PriceOut, op.VatOut, op.Quantity);
                    break;
            }
        }

        private void CalcSumItemAdd()
        {
            var current_opers = (Operation)bsCurrentOperation?.Current;
            if (current_opers == null || (current_opers.Good == null) || (current_opers.Good.ID == 0))
                return;

            // This price and markup linkage applies only to receipts.
            if (opData.OperType == ECodeOperationType.Purchase)
            {
                if (current_opers.Discount > 0)
                {
                    // In a receipt the Discount field holds the markup percent, and PriceIn * 100
                    // / 10000 * Discount equals PriceIn * Discount / 100. For example, PriceIn 80
                    // and Discount 25 give 80 + 20 = 100.00.
                    current_opers.PriceOut = decimal.Round(current_opers.PriceIn + (current_opers.PriceIn * 100 / 10000 * current_opers.Discount), 2);
                }
                else
                {
                    // This is the inverse of the markup formula: the percent is derived from both
                    // prices. For example, PriceOut 100 and PriceIn 80 give (20 * 100) / 80 = 25.
                    // A zero PriceIn gives 0 and avoids a division by zero.
                    current_opers.Discount = current_opers.PriceIn > 0 ? ((current_opers.PriceOut - current_opers.PriceIn) * 100 / current_opers.PriceIn) : decimal.Zero;
                }
            }
        }
    }
}
