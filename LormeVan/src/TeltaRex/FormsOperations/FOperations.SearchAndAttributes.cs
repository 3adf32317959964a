/*
 * Handles the operation form's interactive input. It resolves the served object, the transfer
 * object and the partner from typed text, and it toggles dialog and column options. It also routes
 * keyboard commands and fills grid rows with goods and their attributes. When typed text matches
 * nothing, the matching dictionary dialog opens instead. Goods picked in FDictionary or found by
 * SearchGood_v2 are written into a binding source through SelectGood_v2, and then
 * OpenAttributes_v2 either takes the oldest stocked attribute automatically or shows FAttributes.
 * The methods share the form's opData state, and several of them read opData.Object, so the served
 * object has to be chosen before goods are.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.UI;

namespace LormeVan.TeltaRex.FormsOperations
{
    public partial class FOperations : Form
    {
        #region WorkWithBuyers
        /// <summary>
        /// Finds an object from typed text and stores it as the source or the transfer target.
        /// Returns its display name, or an empty string when the text is blank, nothing matches, or
        /// the object equals the one on the other side. Callers treat the empty string as a signal
        /// to open the object dictionary. Only the source branch reloads goods and the
        /// organization.
        /// </summary>
        private string SearchObject(string textSearch, bool isTransfer = false)
        {
            if (string.IsNullOrWhiteSpace(textSearch))
            {
                return string.Empty;
            }

            Object_v3 findObject;
            // When FindMulti returns false, findObject is not used.
            if (!Object_v3.FindMulti(textSearch, out findObject))
            {
                return string.Empty;
            }

            if (isTransfer)
            {
                // The transfer target may not be the source object. When no source is set yet, the
                // null-conditional gives null, which never equals an ID, so the check passes.
                if (opData.Object?.ID == findObject.ID)
                {
                    AppLogs.MessageLog("Исходный объект и объект для перемещения не могут совпадать", ELogStatus.Warning, true);
                    return string.Empty;
                }

                opData.ObjectTransfer = findObject;
                return opData.ObjectTransfer.DisplayName;
            }

            // This is the mirror check for the source: it may not equal an already chosen transfer
            // object.
            if (opData.ObjectTransfer?.ID == findObject.ID)
            {
                AppLogs.MessageLog("Исходный объект и объект для перемещения не могут совпадать", ELogStatus.Warning, true);
                return string.Empty;
            }

            opData.Object = findObject;
            // These reloads run only after opData.Object is assigned, because
            // SelectedOrganizations looks up the organization by that object's OrganizationID.
            LoadGoods();
            SelectedOrganizations();
            return opData.Object.DisplayName;
        }

        /// <summary>
        /// Sets opData.Organization to the loaded organization whose ID equals the object's
        /// OrganizationID. If there is no match, or no object (a null ID matches nothing), it logs
        /// an error and leaves the previous organization in place.
        /// </summary>
        private void SelectedOrganizations()
        {
            Organization_v3 workOrganization =
                TeltaRexData.Organizations.FirstOrDefault(o => o.ID == opData.Object?.OrganizationID);
            if (workOrganization == null)
            {
                AppLogs.MessageLog(
                    "Организация закрепленная за текущим объектом не найдена. Дальнейшая стабильная работа не возможна. \nРекомендуем обратиться к специалисту.",
                    ELogStatus.Error, false);
                return;
            }

            opData.Organization = workOrganization;
        }

        /// <summary>
        /// Enter handler shared by the source and transfer object text boxes. A box named
        /// tbTransferObject fills the transfer slot, and any other box fills the source slot. A
        /// failed search opens the dictionary for the same slot.
        /// </summary>
        private void SelectedObject_KeyDown(object sender, KeyEventArgs e)
        {
            string str = string.Empty;
            if (e.KeyCode != Keys.Return)
                return;

            str = SearchObject((sender as TextBox).Text, (sender as TextBox).Name == "tbTransferObject");

            if (string.IsNullOrEmpty(str))
            {
                OpenDictionaryObjects((sender as TextBox).Name == "tbTransferObject");
                return;
            }

            (sender as TextBox).Text = str;

            // изменить обслуживаемый объект
            if (opData.ObjectTransfer != null)
            {
                // Whenever a transfer object exists, its stock quantities are refreshed into
                // remoteStore, even when the source box was the one edited.
                opData.remoteStore = GoodStore.GetQuantities(opData.ObjectTransfer.ID);
            }

            // Only the box named tbObject writes to the source object. Any other name updates the
            // transfer object, which SearchObject has just set on that path.
            if ((sender as TextBox).Name == "tbObject")
            {
                opData.Object.DisplayName = str;
            }
            else
                opData.ObjectTransfer.DisplayName = str;

            ChangeFocusControl();
        }

        /// <summary>
        /// Partner search on Enter. On a miss, the typed text is kept in
        /// CurrentSettings_v2.UserText and partner selection continues through MethodsSelectPartner
        /// without touching the text box.
        /// </summary>
        private void tbPartner_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            Partner_v3 partner;
            if (!Partner_v3.FindMulti((sender as TextBox).Text, out partner, false))
            {
                CurrentSettings_v2.UserText = (sender as TextBox).Text;
                MethodsSelectPartner();
                return;
            }

            // The next line reads opData.Partner.DisplayName, so CheckPartner has to leave
            // opData.Partner set.
            CheckPartner(partner);
            (sender as TextBox).Text = opData.Partner.DisplayName;
            ChangeFocusControl();
        }

        /// <summary>
        /// If the dictionary is cancelled, focus returns to the partner box. Otherwise the chosen
        /// partner's name is shown and focus moves on.
        /// </summary>
        private void btnSelectPartner_Click(object sender, EventArgs e)
        {
            if (!OpenDictionaryPartners())
            {
                tbPartner.Focus();
                return;
            }

            tbPartner.Text = opData.Partner.DisplayName;
            ChangeFocusControl();
        }

        private void TextBox_Click(object sender, EventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        /// <summary>
        /// Saves the partner question option for the active user and also saves the create-partner
        /// option as false. The in-memory flags are updated the same way, so toggling the question
        /// always switches automatic creation off.
        /// </summary>
        private void tsmiPartner_Click(object sender, EventArgs e)
        {
            Configuration_v2.AddUpdate("DialogQuestionPartner",
                (sender as ToolStripMenuItem).Checked.ToString(),
                CurrentSettings_v2.ActiveUser.ID, false, string.Empty);
            Configuration_v2.AddUpdate("DialogQuestionCreatePartner", Convert.ToString(false),
                CurrentSettings_v2.ActiveUser.ID, false, string.Empty);

            isDialogPartner = (sender as ToolStripMenuItem).Checked;
            isCreatePartner = false;
        }

        /// <summary>
        /// Saves the goods question option and resets the saved create-good option to false. Only
        /// isDialogGood changes in memory.
        /// </summary>
        private void tsmiGood_Click(object sender, EventArgs e)
        {
            Configuration_v2.AddUpdate("DialogQuestionGood",
                (sender as ToolStripMenuItem).Checked.ToString(),
                CurrentSettings_v2.ActiveUser.ID, false, string.Empty);
            Configuration_v2.AddUpdate("DialogQuestionCreateGood", Convert.ToString(false),
                CurrentSettings_v2.ActiveUser.ID, false, string.Empty);

            isDialogGood = (sender as ToolStripMenuItem).Checked;
        }

        /// <summary>
        /// Adjusts the options menu for the operation type each time it opens. Items are only shown
        /// or hidden in the listed cases, so other types leave visibility as it already is.
        /// Afterwards the two question check marks are synced from their flags.
        /// </summary>
        private void tsddOptions_DropDownOpening(object sender, EventArgs e)
        {
            switch ((ECodeOperationType)opData.TypeOperation)
            {
                case ECodeOperationType.Cash:
                case ECodeOperationType.TIN:
                    tsmiReceiptEmailSMS.Visible = true;
                    break;
                case ECodeOperationType.Inventory:
                    // Для инвентаризации
                    tsmiInventory.Visible = true;
                    // Group inventory can be chosen only while full inventory is checked.
                    tsmiGroupsInventory.Enabled = tsmiFullInventory.Checked;

                    tsmiPartner.Visible = false;
                    // The marks item follows whether the operation grid is editable.
                    tsmiMarksInventory.Visible = dgvOperation.Enabled;
                    tsmiDialogQuestion.Visible = false;
                    break;
                case ECodeOperationType.Transfer:
                case ECodeOperationType.WriteOff:
                case ECodeOperationType.PreparationProductionMove:
                case ECodeOperationType.Bonus:
                    tsmiPartner.Visible = false;
                    tsmiDialogQuestion.Visible = false;
                    break;
                case ECodeOperationType.TOut:
                case ECodeOperationType.Sale:
                case ECodeOperationType.OrderImport:
                    // Currency items appear only when there is more than one currency. For
                    // example, a count of 1 hides both and a count of 2 shows both.
                    tsmiReCalcPriceCurrency.Visible = bsCurrencies.Count > 1;
                    tsmiRefreshCurrencies.Visible = bsCurrencies.Count > 1;
                    break;
                case ECodeOperationType.ChangePrepay:
                    // Shown according to the Prepay setting, read with a default of true.
                    tsmiChangePrepay.Visible = Configuration_v2.GetBool("Prepay", true, -1);
                    break;
            }

            tsmiPartner.Checked = isDialogPartner;
            tsmiGood.Checked = isDialogGood;
        }

        /// <summary>
        /// Syncs each check mark with its column's visibility. Every menu item Name has to match a
        /// column name in dgvOperation, or the indexer lookup fails.
        /// </summary>
        private void cmsVisibleColumnDataGridView_Opening(object sender, CancelEventArgs e)
        {
            foreach (ToolStripMenuItem toolStripMenuItem in cmsVisibleColumnDataGridView.Items)
            {
                toolStripMenuItem.Checked = dgvOperation.Columns[toolStripMenuItem.Name].Visible;
            }
        }

        /// <summary>
        /// Toggles the clicked column's visibility. For the MinQuantity column,
        /// isLoadMinimalQuantity is set to match the new visibility.
        /// </summary>
        private void cmsVisibleColumnDataGridView_Click(object sender, EventArgs e)
        {
            if (!dgvOperation.Columns[(sender as ToolStripMenuItem).Name].Visible)
            {
                dgvOperation.Columns[(sender as ToolStripMenuItem).Name].Visible = true;
                if ((sender as ToolStripMenuItem).Name == "MinQuantity")
                {
                    isLoadMinimalQuantity = true;
                }
            }
            else
            {
                dgvOperation.Columns[(sender as ToolStripMenuItem).Name].Visible = false;
                if ((sender as ToolStripMenuItem).Name == "MinQuantity")
                {
                    isLoadMinimalQuantity = false;
                }
            }
        }

        private void dgvOperation_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right click on a header opens the column menu, at the cursor position.
            if (e.Button == MouseButtons.Right)
                cmsVisibleColumnDataGridView.Show(MousePosition);
        }

        /// <summary>
        /// Highlights the selection button paired with the focused text box. TextBox_Leave restores
        /// the Silver color, and boxes with other names are ignored.
        /// </summary>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            if ((sender as TextBox).Name == "tbPartner")
            {
                btnSelectPartner.BackColor = Color.DarkOrange;
                return;
            }

            if ((sender as TextBox).Name == "tbObject")
            {
                btnSelectObject.BackColor = Color.DarkOrange;
                return;
            }

            if ((sender as TextBox).Name == "tbUser")
            {
                btnSelectUser.BackColor = Color.DarkOrange;
                return;
            }

            if ((sender as TextBox).Name == "tbTransferObject")
            {
                btnSelectTransferObject.BackColor = Color.DarkOrange;
            }
        }

        private void TextBox_Leave(object sender, EventArgs e)
        {
            if ((sender as TextBox).Name == "tbPartner")
            {
                btnSelectPartner.BackColor = Color.Silver;
                return;
            }

            if ((sender as TextBox).Name == "tbObject")
            {
                btnSelectObject.BackColor = Color.Silver;
                return;
            }

            if ((sender as TextBox).Name == "tbUser")
            {
                btnSelectUser.BackColor = Color.Silver;
                return;
            }

            if ((sender as TextBox).Name == "tbTransferObject")
            {
                btnSelectTransferObject.BackColor = Color.Silver;
            }
        }

        #endregion

        /// <summary>
        /// Returns true when the form may close. Read-only grids close without asking. Because
        /// &amp;&amp; binds tighter than ||, a confirmation appears when the current row has a good
        /// or when there is more than one row. Answering No returns false, and answering Yes logs
        /// that data was not saved.
        /// </summary>
        private bool CloseOperation()
        {
            if (dgvOperation.ReadOnly)
                return true;

            if (bsCurrentOperation.Current != null && ((Operation)bsCurrentOperation.Current).GoodID != 0 &&
                bsCurrentOperation.Count > 0 || bsCurrentOperation.Count > 1)
            {
                if (MessageBox.Show(this, "Выйти без выполнения операции", "Внимание!", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) != DialogResult.Yes)
                    return false;

                AppLogs.MessageLog("Операция закрыта без сохранения данных.", ELogStatus.Error, false);
            }

            return true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // F9 works only while the save button is enabled. Autosave is switched off during the
            // check and save and restored on both outcomes. CancelPricesRules runs whether or not
            // the check passes.
            if (e.KeyCode == Keys.F9 && tsbSaveApply.Enabled)
            {
                IsAutoSave = false;
                dgvOperation.Select();
                if (!CheckOperation())
                {
                    CancelPricesRules();
                    IsAutoSave = true;
                    return;
                }

                SaveApply();
                CancelPricesRules();
                IsAutoSave = true;
            }
            else if (e.Control && e.KeyCode == Keys.D)
            {
                // Ctrl+D reads the scale only when the cursor is in the Quantity column.
                if (dgvOperation.Columns["Quantity"].Index != dgvOperation.CurrentCell.ColumnIndex)
                {
                    return;
                }

                decimal decimalQuantity = 0;
                // Only devices with GroupID 2 are polled. The loop stops at the first reading that
                // is neither zero nor the default quantity. For example, with a default of 1 and a
                // single scale returning 1, the loop ends with 1, and 1 is still applied because
                // it is not zero.
                foreach (DataRowView f in bsDevices)
                {
                    if (Convert.ToInt32(f["GroupID"]) == 2)
                        decimalQuantity = DeviceManager.Devices.GetScaleWeight(f["GUID"].ToString(), bsDevices, decimal.Zero);
                    if (decimalQuantity != decimal.Zero && decimalQuantity != (decimal)CurrentSettings_v2.DefaultQuantity)
                        break;
                }

                // Zero means no device gave a reading, so the row is left unchanged and an error
                // is shown.
                if (decimalQuantity != decimal.Zero)
                {
                    ((Operation)bsCurrentOperation.Current).Quantity = decimalQuantity;
                }
                else
                {
                    AppLogs.MessageLog("Не удалось получить данные от весов!", ELogStatus.Error, true);
                }
            }
            else if (e.Control && e.KeyCode == Keys.F5)
            {
                RefreshData();
            }
            else if (e.Control && e.KeyCode == Keys.F12)
            {
                GroupingPositions();
            }
            else if (e.Control && e.KeyCode == Keys.B)
            {
                // Ctrl+B toggles design mode for the print form. The status strip shows the mode
                // in green and clears back to white.
                printData.IsDesign = !printData.IsDesign;
                tsslStatus.Text = printData.IsDesign ? "Режим редакции печатной формы" : string.Empty;
                tsslStatus.BackColor = printData.IsDesign ? Color.LimeGreen : Color.White;
                ssOperations.Refresh();
            }
        }

        /// <summary>
        /// Handles clicks in the open column of either grid. dgvOperation uses colOpen with
        /// bsCurrentOperation, and any other grid uses colSubOpen with bsSubOperation. Clicks in
        /// other columns, on the header row, or in read-only grids are ignored.
        /// </summary>
        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            string nameColOpen;
            BindingSource bsData;
            if (dgv.Name == "dgvOperation")
            {
                nameColOpen = "colOpen";
                bsData = bsCurrentOperation;
            }
            else
            {
                nameColOpen = "colSubOpen";
                bsData = bsSubOperation;
            }

            if (dgv.Columns[nameColOpen].Index != e.ColumnIndex)
                return;

            if (e.RowIndex < 0)
                return;

            if (dgv.ReadOnly)
                return;

            // поиск по идентификатору товара, незачем происходить фильтрации прайс-листа
            int goodId = ((Operation)bsData.Current).GoodID;
            // The dictionary opens preselected on the current row's good.
            OpenDictionaryGoods(bsData, goodId);

            // The current row is read again after the dialog. If it still has no good (ID 0),
            // there is nothing to attach attributes to.
            Good_v3 good = ((Operation)bsData.Current).Good;

            // для единичного открытия
            if (good.ID == 0)
                return;

            // Offers an attribute for the good: FIFO selection first, then the attributes dialog.
            OpenAttributes_v2(bsData, new Item(good));

            // установка фокуса напротив добавленной позиции
            if (dgv.Rows[bsData.Position].Cells["Quantity"].Visible)
                dgv.CurrentCell = dgv.Rows[bsData.Position].Cells["Quantity"];
            else
                foreach (DataGridViewColumn f in dgv.Columns)
                {
                    if (f.DisplayIndex > dgv.Columns[nameColOpen].DisplayIndex && f.Visible)
                    {
                        dgv.CurrentCell = dgv.Rows[bsData.Position].Cells[f.Name];
                        break;
                    }
                }
        }

        /// <summary>
        /// Shows the goods dictionary and writes each selected good into its own row of
        /// bsOperation, which defaults to bsCurrentOperation. Returns false on cancel or an empty
        /// selection. opData.Object must already be set, because its ID is passed to the dialog.
        /// </summary>
        private bool OpenDictionaryGoods(BindingSource bsOperation = null, int goodId = 0, string filter = "",
            string specialFilter = "", bool isOpenAnalogs = true)
        {
            bsOperation = bsOperation == null ? bsCurrentOperation : bsOperation;

            using (var f = new FDictionary(filter, specialFilter, true)
                   {
                       TypeData = 2,
                       PriceGroupID = opData.PriceGroupID,
                       TypeChange = 5,
                       ObjectID = opData.Object.ID,
                       TypeOperation = opData.TypeOperation,
                       selectedRecordId = goodId
                   })
            {
                if (f.ShowDialog(this) != DialogResult.OK) return false;
                // The dialog returns results through two channels. bsSelect is used when it has
                // entries, and selectedItems is used only when bsSelect is empty.
                if (f.bsSelect.Count == 0)
                {
                    if (f.selectedItems == null) return false;
                    if (f.selectedItems.Count == 0) return false;
                }

                if (f.bsSelect.Count > 0)
                {
                    foreach (Item v in f.bsSelect)
                    {
                        // When FindEmptyRow returns false, a row is appended with AddNew before
                        // the good is written.
                        if (!methodsOperations.FindEmptyRow(bsOperation)) bsOperation.AddNew();

                        SelectGood_v2(bsOperation, v, filter, isOpenAnalogs, true);
                        // Totals are recalculated after every good, not once at the end.
                        CalcTotalRow(null, null);
                    }
                }
                else
                {
                    foreach (Good_v3 good in f.selectedItems)
                    {
                        if (!methodsOperations.FindEmptyRow(bsOperation)) bsOperation.AddNew();

                        SelectGood_v2(bsOperation, new Item(good), filter, isOpenAnalogs, true);
                        CalcTotalRow(null, null);
                    }
                }

                // Commits the pending edit, including any row started with AddNew.
                bsOperation.EndEdit();
                return true;
            }
        }

        /// <summary>
        /// Grid editing controls can be reused, so the key filter is removed before it may be added
        /// again. This keeps at most one subscription, and only decimal or double columns get the
        /// filter.
        /// </summary>
        private void dgvCurrent_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            int columnIndex = dgv.CurrentCell.ColumnIndex;
            e.Control.KeyPress -= CheckKey;
            if (dgv.Columns[columnIndex].ValueType == typeof(decimal) ||
                dgv.Columns[columnIndex].ValueType == typeof(double))
                e.Control.KeyPress += CheckKey;

            // With fast search on, the DisplayName editor gets autocomplete from ListDisplayName.
            // Other columns clear the custom source so they show no suggestions.
            if (CurrentSettings_v2.FastSearchGood)
            {
                if (e.Control is TextBox tb)
                {
                    if (dgv.CurrentCell.ColumnIndex == dgv.Columns["DisplayName"].Index)
                    {
                        tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                        tb.AutoCompleteCustomSource = ListDisplayName;
                        tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    }
                    else
                    {
                        tb.AutoCompleteCustomSource = null;
                    }
                }
            }
        }

        /// <summary>
        /// Intercepts Enter and Insert for whichever grid contains focus. Other keys go to default
        /// handling, as do read-only, disabled or cell-less grids. Exceptions are logged as
        /// warnings and then fall back to default handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                DataGridView dgv;
                BindingSource bsData;
                if (dgvOperation.ContainsFocus)
                {
                    dgv = dgvOperation;
                    bsData = bsCurrentOperation;
                }
                else if (dgvSubOperation.ContainsFocus)
                {
                    dgv = dgvSubOperation;
                    bsData = bsSubOperation;
                }
                else
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                if (!dgv.ContainsFocus)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                if (dgv.ReadOnly)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                if (!dgv.Enabled)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                if (dgv.CurrentCell == null)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                if (keyData == Keys.Return)
                {
                    int currentIndex = dgv.CurrentCell.ColumnIndex;
                    int currentRowIndex = dgv.CurrentCell.RowIndex;
                    // Finds the last displayed, visible, non-read-only column. When there is none,
                    // the current column counts as the last one.
                    DataGridViewColumn lastCol = dgv.Columns
                        .GetLastColumn(DataGridViewElementStates.Displayed | DataGridViewElementStates.Visible,
                            DataGridViewElementStates.ReadOnly);
                    int lastIndex = (lastCol == null) ? currentIndex : lastCol.Index;

                    // At the last editable column of a row that has a good, focus moves to the
                    // next row's DisplayName. A blank Operation is appended first when this is the
                    // last row. For example, with 3 rows and current row 2, Rows.Count 3 <= 3 adds
                    // a row.
                    if (currentIndex == lastIndex && ((Operation)bsData.Current).GoodID > 0)
                    {
                        if (dgv.Rows.Count <= currentRowIndex + 1)
                            bsData.Add(new Operation());

                        dgv.CurrentCell = dgv["DisplayName", currentRowIndex + 1];
                        return true;
                    }

                    // The text being typed is compared with the committed value. A search runs in
                    // the DisplayName column when the row has no good yet or the text has changed.
                    string searchText =
                        dgv["DisplayName", currentRowIndex].EditedFormattedValue.ToString();
                    string baseText = string.IsNullOrWhiteSpace(dgv["DisplayName", currentRowIndex].Value?.ToString())
                        ? string.Empty
                        : dgv["DisplayName", currentRowIndex].Value.ToString();

                    if (dgv["DisplayName", currentRowIndex].ColumnIndex == currentIndex &&
                        ((int)dgv["GoodID", currentRowIndex].Value == 0 || searchText != baseText))
                    {
                        // A failed search consumes the key and leaves focus where it is.
                        if (!SearchGood_v2(searchText, bsData, false))
                            return true;

                        DataGridViewColumn nextColumn = dgv.Columns.GetNextColumn(dgv.CurrentCell.OwningColumn,
                            DataGridViewElementStates.Displayed | DataGridViewElementStates.Visible,
                            DataGridViewElementStates.ReadOnly);
                        int nextIndex = (nextColumn == null) ? lastIndex : nextColumn.Index;

                        // Text accepted as a barcode, or exactly 150 characters long, is handled
                        // as a scan: focus jumps to a row without a good, and a row is added when
                        // none exists.
                        if (GeneratedBarcode.IsValidBarcode(searchText) || searchText.Length == 150)
                        {
                            // 2022-07-21: найти позицию, у которой GoodID == 0 и сместить фокус на эту позицию
                            Operation operation = bsData.List.OfType<Operation>().ToList().Find(f => f.GoodID == 0);
                            int index = bsData.IndexOf(operation);

                            // если такая позиция найдена, смещаем фокус на эту позицию
                            if (index != -1)
                            {
                                if (tsmiEnterQuantity.Checked)
                                {
                                    FCheckPrice fCheckPrice =
                                        new FCheckPrice(ETypeEnterValue.Quantity, false, "");
                                    // The entered amount replaces the default quantity on the
                                    // current row: quantity + entered − default. For example, 1 +
                                    // 5 − 1 = 5. This happens before Position moves to the empty
                                    // row.
                                    if (fCheckPrice.ShowDialog() == DialogResult.OK)
                                        ((Operation)bsData.Current).Quantity +=
                                            fCheckPrice.NewValue - (decimal)CurrentSettings_v2.DefaultQuantity;
                                }

                                bsData.Position = index;
                                dgv.CurrentCell = dgv["DisplayName", index];
                                return true;
                            }

                            // No empty row exists, so one is appended. The entered amount is
                            // assigned to bsData.Current as is.
                            bsData.Add(new Operation());
                            if (tsmiEnterQuantity.Checked)
                            {
                                FCheckPrice fCheckPrice =
                                    new FCheckPrice(ETypeEnterValue.Quantity, false, "");
                                if (fCheckPrice.ShowDialog() == DialogResult.OK)
                                    ((Operation)bsData.Current).Quantity = fCheckPrice.NewValue;
                            }

                            // Focus goes to DisplayName in the grid's last row.
                            dgv.CurrentCell = dgv["DisplayName", dgv.Rows.GetLastRow(DataGridViewElementStates.None)];
                        }
                        else
                        {
                            // If the name cell is empty, focus stays there. Otherwise it moves to
                            // the next editable column, or to the last one when none follows.
                            dgv.CurrentCell = string.IsNullOrWhiteSpace(
                                dgv["DisplayName", currentRowIndex].EditedFormattedValue.ToString())
                                ? dgv["DisplayName", currentRowIndex]
                                : dgv[nextIndex, currentRowIndex];
                        }

                        return true;
                    }

                    // Enter in another column with text in the name cell moves one editable column
                    // to the right.
                    if (!string.IsNullOrWhiteSpace(searchText))
                    {
                        DataGridViewColumn nextCol = dgv.Columns.GetNextColumn(dgv.CurrentCell.OwningColumn,
                            DataGridViewElementStates.Displayed | DataGridViewElementStates.Visible,
                            DataGridViewElementStates.ReadOnly);
                        int nextIdx = (nextCol == null) ? lastIndex : nextCol.Index;

                        dgv.CurrentCell = dgv[nextIdx, currentRowIndex];
                        return true;
                    }

                    // An empty name cell cancels the pending edit of the current item.
                    bsData.CancelEdit();
                    return true;
                }

                // Insert focuses the DisplayName cell. It appends a new row when FindEmptyRow
                // returns false, and otherwise uses the row at the current position.
                if (keyData == Keys.Insert)
                {
                    if (!methodsOperations.FindEmptyRow(bsData))
                    {
                        int index = bsData.Add(new Operation());
                        dgv.CurrentCell = dgv["DisplayName", index];
                    }
                    else
                    {
                        dgv.CurrentCell = dgv["DisplayName", bsData.Position];
                    }

                    return true;
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [FOperations.ProcessCmdKey]", ELogStatus.Warning, false, true);
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// Picks an attribute automatically when WorkMethod is 1 and the operation is not TOut. It
        /// keeps the good's attributes whose Grouping parses as a date and that still have stock in
        /// opData.store after subtracting rows already in bsCurrentOperation, then applies the
        /// earliest date. Returns false when none is left, so the caller shows the dialog.
        /// </summary>
        private bool SelectAttributeFIFO(int goodId)
        {
            const int FIFOValue = 1;
            // Настройка рабочего метода - FIFO
            if (CurrentSettings_v2.WorkMethod != FIFOValue) return false;

            ECodeOperationType[] paramNotOpened =
            {
                ECodeOperationType.TOut
            };

            if (paramNotOpened.Contains(opData.OperType))
                return false;

            // Выбираем атрибуты по текущему товару
            IEnumerable<GoodAttribute_v3> attributes = TeltaRexData.Attributes.Where(a => a.GoodID == goodId);

            DataTable dtAttr = new DataTable();
            dtAttr.Columns.Add("AttributeID", typeof(int));
            dtAttr.Columns.Add("AttributeDate", typeof(DateTime));
            dtAttr.Columns.Add("Value");
            dtAttr.Columns.Add("PriceIn", typeof(decimal));
            dtAttr.Columns.Add("PriceOut", typeof(decimal));

            // Фильтруем по объекту, остаток, дата закупки
            foreach (GoodAttribute_v3 attribute in attributes)
            {
                // Attributes whose Grouping is not a date are skipped entirely.
                if (!DateTime.TryParse(attribute.Grouping, out DateTime valueDate)) continue;

                // У нас выбран текущий объект, по нему идёт поиск в таблице товаров
                GoodStore goodStore = opData.store.FirstOrDefault(s => s.GoodID == goodId && s.AttributeID == attribute.ID);
                if (goodStore == null) continue;

                decimal remainAttributeGood = goodStore.Quantity;

                if (remainAttributeGood <= decimal.Zero) continue;

                // Отсеиваем от остатков те позиции, которые уже добавлены в операцию
                foreach (Operation operData in bsCurrentOperation)
                {
                    if (operData.GoodID != goodId || operData.AttributeID != attribute.ID)
                        continue;

                    // Quantities already entered for the same good and attribute reduce the
                    // remaining stock. For example, stock 10 minus rows of 4 and 6 leaves 0, so
                    // the attribute is dropped. Rows of 4 and 3 leave 3, so it is kept.
                    remainAttributeGood -= operData.Quantity;
                }

                if (remainAttributeGood <= decimal.Zero) continue;

                dtAttr.Rows.Add(attribute.ID, valueDate, attribute.Value, attribute.PriceIn, attribute.PriceOut);
            }

            if (dtAttr.Rows.Count == 0)
                return false;

            // Сортируем отфильтрованные атрибуты по дате
            dtAttr.DefaultView.Sort = "AttributeDate";
            dtAttr = dtAttr.DefaultView.ToTable();

            // Выбираем позицию с атрибутами, которой будет применяться в позиции
            DataRow first = dtAttr.AsEnumerable().First();

            if (first == null) return false;

            Good_v3 good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == goodId);
            // A zero PriceIn on the attribute keeps the good's own purchase price.
            good.PriceIn = Convert.ToDecimal(first["PriceIn"]) == decimal.Zero
                ? good.PriceIn
                : Convert.ToDecimal(first["PriceIn"]);

            // The item carries only the chosen attribute's ID, value and sale price.
            Item item = new Item(good)
            {
                Attribute = new GoodAttribute_v3
                {
                    ID = (int)first["AttributeID"],
                    Value = first["Value"].ToString(),
                    PriceOut = (decimal)first["PriceOut"]
                }
            };

            // The result always goes to bsCurrentOperation, whichever binding source the caller
            // was working with.
            SelectGood_v2(bsCurrentOperation, item, string.Empty, false, false);

            dgvOperation.Columns["AttributeValue"].Visible = true;
            CalculateDifferentPrice(null, null);

            return true;
        }

        /// <summary>
        /// Attributes are offered only for goods with TypeID 2 that have no attribute yet. FIFO
        /// selection runs first, and the dialog appears only when FIFO picks nothing. Returns true
        /// when an attribute was applied.
        /// </summary>
        private bool OpenAttributes_v2(BindingSource bsOperation, Item item, string textSearch = "")
        {
            if (item.Good.TypeID != 2) return false;

            if (item.Attribute != null) return false;

            if (SelectAttributeFIFO(item.Good.ID))
                return true;

            using (var f = new FAttributes(item, opData.Object.ID, textSearch, opData.OperType))
            {
                if (f.ShowDialog(this) != DialogResult.OK) return false;

                // A newly created attribute fills the current row and is then passed to
                // AddAttribute.
                if (f.isNewAttribute)
                {
                    // Выбрали атрибут в позиции
                    item.Attribute = f.goodAttribute;
                    SelectGood_v2(bsOperation, item, string.Empty, false, false);

                    // Отражаем колонку атрибутов
                    dgvOperation.Columns["AttributeValue"].Visible = true;

                    AddAttribute(f.goodAttribute);
                }
                else
                {
                    // Добавим все выбранные атрибуты и позиции операции
                    if (f.selectedAttributes == null) return false;
                    // Each selected attribute gets its own row and a fresh Item built from the
                    // same good. A zero PriceIn keeps the previous purchase price.
                    foreach (GoodAttribute_v3 attr in f.selectedAttributes)
                    {
                        if (!methodsOperations.FindEmptyRow(bsOperation)) bsOperation.AddNew();

                        item.Good.PriceIn = attr.PriceIn == decimal.Zero ? item.Good.PriceIn : attr.PriceIn;
                        item.Attribute = attr;

                        // Выбрали атрибут в позиции
                        var nextItem = new Item(item.Good);
                        nextItem.Good.PriceIn = attr.PriceIn == decimal.Zero ? nextItem.Good.PriceIn : attr.PriceIn;
                        nextItem.Attribute = attr;

                        SelectGood_v2(bsOperation, nextItem, string.Empty, false, false);

                        // Отражаем колонку атрибутов
                        dgvOperation.Columns["AttributeValue"].Visible = true;

                        CalculateDifferentPrice(null, null);
                    }
                }

                return true;
            }
        }
    }
}
