using ClosedXML.Excel;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Microsoft.SqlServer.Server;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using winforms = System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FOperations : Form
    {
        #region --- Функции загрузки внешних окон ---

        private void tsmiCalcPrice_Click(object sender, EventArgs e)
        {
            // Nothing is recalculated while the lines grid is disabled or read-only, so a closed
            // or locked document keeps its prices.
            if (!dgvOperation.Enabled || dgvOperation.ReadOnly)
                return;

            // The "CalcPrice" setting counts as allowed when it is not stored. Only an explicit
            // false blocks the operation.
            if (Configuration_v2.GetBool("CalcPrice", true) == false)
            {
                AppLogs.MessageLog(Lang.НеДостаточноПравДоступаДляВыполненияДаннойОперации, ELogStatus.Warning, true);
                return;
            }

            using (FCalcPrice calcPrice = new FCalcPrice(opData.PriceGroupID, opData.TypeOperation, bsCurrentOperation))
            {
                if (calcPrice.ShowDialog(this) == DialogResult.OK)
                {
                    // After the price dialog, VAT on both the incoming and outgoing price is
                    // recomputed from the new prices. Lines whose good has ID 0 (empty rows) are
                    // skipped.
                    foreach (Operation op in bsCurrentOperation)
                    {
                        if (op.Good?.ID == 0) continue;

                        op.VatIn = MethodsOperations.CalcVat(op.PriceIn, op.VatInGroup.VatValue);
                        op.VatOut = MethodsOperations.CalcVat(op.PriceOut, op.VatOutGroup.VatValue);
                        CalculateDifferentPrice(null, op);
                    }

                    // CheckRow runs once after the loop rather than once per line.
                    CheckRow();
                }
            }
        }

        /// <summary>
        /// Ручная установка типа переучёта
        /// </summary>
        private void tsmiFullInventory_Click(object sender, EventArgs e)
        {
            // The groups button works only while full inventory is checked, because groups narrow
            // a full inventory.
            bshgGroupsInventory.Enabled = chbFullInventory.Checked ? Krypton.Toolkit.ButtonEnabled.True : Krypton.Toolkit.ButtonEnabled.False;
            ApplicationLog.AddRecord(
                (chbFullInventory.Checked ? Lang.Включена : Lang.Отключена) + Lang.ОпцияПолныйПереучет,
                ELogStatus.Success,
                "TeltaRex Commerce");
        }

        /// <summary>
        /// Ручная установка группы (каталога) переучёта
        /// </summary>
        private void tsmiGroupsInventory_Click(object sender, EventArgs e)
        {
            // The current groups are cleared only when some are set and the user answers Yes. The
            // groups dialog opens in either case.
            if (!string.IsNullOrWhiteSpace(opData.CurrentGoodsGroups)
                && MessageBox.Show(
                Lang.СброситьВыбранныеГруппыТоваровДляПолногоПереучёта,
                Lang.СбросГрупп,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ApplicationLog.AddRecord(Lang.ВыполненСбросВыбранныхГруппТоваровДляПолногоПереучёта, ELogStatus.Success, "TeltaRex Commerce");

                opData.CurrentGoodsGroups = string.Empty;
                ((Krypton.Toolkit.ButtonSpec)bshgGroupsInventory).Text = Lang.ГруппыПереучёта;
            }

            using (FDictionaryGroups fgroups = new FDictionaryGroups(ECodeDataType.Goods, opData.CurrentGoodsGroups, false))
            {
                if (fgroups.ShowDialog() == DialogResult.OK)
                {
                    opData.CurrentGoodsGroups = fgroups.GroupsID;
                    ((Krypton.Toolkit.ButtonSpec)bshgGroupsInventory).Text = Lang.ВыбраныГруппыПереучёта;
                }
            }
        }

        #endregion

        #region Функции выполнения операций

        private void dgvOperation_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Double-clicking the Measure cell switches the line between the main and the
                // additional unit and converts the quantity.
                if (dgvOperation.Columns["Measure"].Index == e.ColumnIndex && e.RowIndex != -1)
                {
                    Operation currentOperation = (Operation)bsCurrentOperation.Current;

                    // There is nothing to switch when both units are the same.
                    if (currentOperation.Good.MeasureMain == currentOperation.Good.MeasureAdv) return;
                    // A ratio of 0 is skipped because the reverse conversion would divide by zero.
                    // A ratio of 1 would leave the quantity unchanged.
                    if (currentOperation.Good.Ratio == 1 || currentOperation.Good.Ratio == 0) return;

                    // Example with Ratio 12: main to additional turns 2 into 24, and additional
                    // back to main turns 24 into 2. Both directions use the same ratio, so a round
                    // trip returns the starting quantity.
                    if (currentOperation.Measure == currentOperation.Good.MeasureMain)
                    {
                        currentOperation.Measure = currentOperation.Good.MeasureAdv;
                        currentOperation.Quantity *= currentOperation.Good.Ratio;
                    }
                    else if (currentOperation.Measure == currentOperation.Good.MeasureAdv)
                    {
                        currentOperation.Measure = currentOperation.Good.MeasureMain;
                        currentOperation.Quantity /= currentOperation.Good.Ratio;
                    }

                    // Prices depend on quantity, so they are recalculated after the conversion.
                    CalculateDifferentPrice();
                }
            }
            catch (Exception ex)
                        {
                AppLogs.MessageLog(ex, "Метод [Operation_CellMouseDoubleClick]", ELogStatus.Success, false, true);
            }
        }
        #endregion

        #region Переучет маркируемой продукции

        private void tsmiMarksInventory_Click(object sender, EventArgs e) => LoadMarkInventory();

        private void LoadMarkInventory()
        {
            // The option works as a toggle. Turning it off only hides the status label and
            // unchecks the box, and no excise status is changed.
            if (chbMarksInventory.Checked)
            {
                tsslMarksInventory.Visible = false;
                chbMarksInventory.Checked = false;
                ApplicationLog.AddRecord(
                    Lang.ОтключенаОпцияПереучётаПоАкцизнымМаркам,
                    ELogStatus.Success,
                    "TeltaRex Commerce");

                return;
            }
            // Marks inventory is switched on only if the excise status update for this object
            // succeeds. On failure the option stays off.
            if (Excises.UpdateStatusExcises(opData.Object.ID, (int)ECodeOperationType.Sale, EStatusExcise.InInventoryProcessing.ToString("d")) == false)
            {
                return;
            }

            tsslMarksInventory.Visible = true;
            chbMarksInventory.Checked = true;
            ApplicationLog.AddRecord(
                Lang.ВключенаОпцияПереучётаПоАкцизнымМаркам,
                ELogStatus.Success,
                "TeltaRex Commerce");
        }

        #endregion

        private void tsmiChangePrice_Click(object sender, EventArgs e)
            => ApplicationLog.AddRecord(
                (chbChangePrice.Checked ? Lang.Включено : Lang.Отключено) + Lang.ИзменениеЦенПриСохраненииОперации,
                ELogStatus.Success,
                "TeltaRex Commerce");

    #region Перегруппировка позиций

        private void GroupingPositions()
        {
            if (!dgvOperation.Enabled || dgvOperation.ReadOnly)
                return;

            ApplicationLog.AddRecord(
                Lang.ВыполненаГруппировкаПозицийНаЭкране,
                ELogStatus.Success,
                "TeltaRex Commerce");

            tsslStatus.Text = Lang.ВыполняетсяГруппировкаПозиций;
            // The grid is hidden while lines are merged so it does not redraw on every change.
            dgvOperation.Visible = false;

            BindingSource bs = new BindingSource();

            foreach (Operation opRow in bsCurrentOperation)
            {
                // Empty lines (good ID 0) are dropped from the result.
                if (opRow.Good?.ID == 0) continue;

                // Lines are merged when both the good ID and AttributeID match. The same good with
                // different attributes stays on separate lines.
                Operation resultFind = bs.List.OfType<Operation>().ToList().Find(delegate (Operation f)
                {
                    return f.Good?.ID == opRow.Good?.ID && f.AttributeID == opRow.AttributeID;
                });

                if (resultFind == null)
                {
                    // The first occurrence is added as a clone, so the original lines are not
                    // changed while quantities are summed. The merged line keeps the position of
                    // its first occurrence.
                    bs.Add(opRow.Clone());
                    continue;
                }

                int pos = bs.IndexOf(resultFind);
                // The position is moved so that Current is the matched line before its quantity is
                // increased.
                bs.Position = pos;

                ((Operation)bs.Current).Quantity += opRow.Quantity;

                // Example: two lines of the same good with quantities 2 and 3 become one line with
                // quantity 5, and its totals are recalculated.
                CalcTotalRow(bs, resultFind);
            }

            // The bound list is rebuilt from fresh clones of the merged lines.
            bsCurrentOperation.Clear();

            foreach (Operation item in bs)
                bsCurrentOperation.Add(item.Clone());

            tsslStatus.Text = string.Empty;
            dgvOperation.Visible = true;
        }

        /// <summary>
        /// Заполнение списка товаров по группам
        /// </summary>
        private void FillGoodsFromGroups()
        {

            using (FDictionaryGroups f = new FDictionaryGroups(ECodeDataType.Goods, "", false))
            {
                if (f.ShowDialog(this) != DialogResult.OK) return;
                if (string.IsNullOrWhiteSpace(f.GroupsID)) return;

                ApplicationLog.AddRecord(string.Format(Lang.ВыбраноЗаполнениеТоварамиИзГруппС, f.GroupsID), ELogStatus.Success, "TeltaRex Commerce");

                string[] groups = f.GroupsID.Split(',');

                // Only goods with a non-zero Status whose GroupID is one of the comma-separated
                // selected IDs are taken. The IDs are compared as strings.
                var findGoods = TeltaRexData.Goods
                               .Where(g => g.Status != 0
                               && groups.Any(s => s == g.GroupID.ToString()));

                decimal quantity = CurrentSettings_v2.DefaultQuantity;
                bool isManualQuantity = false;

                // The quantity question is asked only when the default quantity is positive.
                // Otherwise that default is used as is and the quantity is not marked as manual.
                if (quantity > 0)
                {
                    DialogResult result = MessageExtra.ShowQuestion(
                        this,
                        "Варианты добавления",
                        "Товары будут добавлены с выбранным количеством:",
                        "С нулевым количеством",
                        "Для всех добавляемых товаров из группы количество будет равно 0",
                        $"По умолчанию: {CurrentSettings_v2.DefaultQuantity}",
                        "Количество зависит от настроек программы",
                        "", "", "", "");

                    // Yes means zero quantity marked as manual. Any other answer keeps the default
                    // quantity.
                    quantity = result == DialogResult.Yes ? 0 : CurrentSettings_v2.DefaultQuantity;
                    isManualQuantity = result == DialogResult.Yes;
                }

                foreach (Good_v3 good in findGoods)
                {
                    // An existing empty row is reused when there is one. Otherwise a new row is
                    // appended for the good.
                    if (methodsOperations.FindEmptyRow(bsCurrentOperation) == false)
                        bsCurrentOperation.AddNew();

                        SelectGood_v2(bsCurrentOperation, new Item(good)
                        {
                            Quantity = quantity,
                            IsManualQuantity = isManualQuantity
                        });

                    CalcTotalRow();
                }

                bsCurrentOperation.EndEdit();
            }
        }

        private void tsmiGroupingPositions_Click(object sender, EventArgs e) => GroupingPositions();
        #endregion

        private void dgvSubOperation_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            CalcTotalRow(bsSubOperation, null);
            CalcSubOb();
        }

        private void tsmiFastCreateGood_Click(object sender, EventArgs e)
            => ApplicationLog.AddRecord(
                (chbFastCreateGood.Checked ? Lang.Включено : Lang.Отключено) + Lang.БыстроеСозданиеТоваровВПереучёте,
                ELogStatus.Success,
                "TeltaRex Commerce");

        private void dgvOperation_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // The context menu is offered only for an editable grid.
            if (e.Button == MouseButtons.Right && !dgv.ReadOnly)
                cmsMain.Show(Control.MousePosition);
        }

        /// <summary>
        /// Клик на пункт контексного меню "Заполнить группы товарами"
        /// </summary>
        private void tsmiFillGoodsFromGroups_Click(object sender, EventArgs e) => FillGoodsFromGroups();

        /// <summary>
        /// Создание характеристики
        /// </summary>
        private void btnCreateAttribute_Click(object sender, EventArgs e)
        {
            if (!dgvOperation.Enabled || dgvOperation.ReadOnly) return;

            Operation opRow = (Operation)bsCurrentOperation.Current;

            if (opRow is null || opRow.Good is null || opRow.Good.ID == 0) return;

            // A good that is not already of the attribute type cannot take attributes once it has
            // appeared in operations.
            if (opRow.Good.TypeID != (int)EGoodType.ТоварСХарактеристикой && opRow.Good.IsExistOperations() == true)
            {
                AppLogs.MessageLog(Lang.ТоварРанееУчаствовалВОперацияхНеВозможноИзменитьТипТовара, ELogStatus.Warning, true);
                return;
            }

            ApplicationLog.Add(Lang.ОткрытоОкноСозданияХарактеристики);

            Item item = new Item(opRow.Good);

            using (FAttributes f = new FAttributes(item))
            {
                if (f.ShowDialog(this) != DialogResult.OK) return;

                // The grid changes only when a new attribute was created. The AttributeValue
                // column is then shown.
                if (f.isNewAttribute)
                {
                    item.Attribute = f.goodAttribute;

                    SelectGood_v2(
                        bsOperation: bsCurrentOperation,
                        item: item);

                    dgvOperation.Columns["AttributeValue"].Visible = true;
                    AddAttribute(f.goodAttribute);
                }
            }
        }

        /// <summary>
        /// Клик на кнопку заполнения имени файла в ТТН
        /// </summary>
        private void bshgDocFile_Click(object sender, EventArgs e) => SelectDocFile();

        /// <summary>
        /// Клик по кнопке очистка примечания ТТН
        /// </summary>
        private void bsaClearNoteTTN_Click(object sender, EventArgs e) => ktbDocInNote.Clear();


        /// <summary>
        /// Клик на кнопку распахивания закрывания панели реквизитов
        /// </summary>
        private void bshgCommonArrow_Click(object sender, EventArgs e)
        {
            if (khgCommon.Collapsed)
            {
                khgCommon.Collapsed = false;
                // 185 is the row height with the details panel expanded and 35 with it collapsed.
                tlpMain.RowStyles[0].Height = 185F;
                ((Krypton.Toolkit.ButtonSpecAny)bshgCommonArrow).Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
            else
            {
                khgCommon.Collapsed = true;
                tlpMain.RowStyles[0].Height = 35F;
                ((Krypton.Toolkit.ButtonSpecAny)bshgCommonArrow).Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown;
            }
        }

        /// <summary>
        /// Принудительно выбирать ли контрагента или не беспокоить
        /// </summary>
        private void chbPartner_Click(object sender, EventArgs e)
        {
            // Both settings are stored for the active user. The create-partner prompt is always
            // switched off here.
            Configuration_v2.AddUpdate("DialogQuestionPartner", chbPartner.Checked.ToString(), CurrentSettings_v2.ActiveUser.ID);
            Configuration_v2.AddUpdate("DialogQuestionCreatePartner", Convert.ToString(false), CurrentSettings_v2.ActiveUser.ID);

            isDialogPartner = chbPartner.Checked;
            isCreatePartner = false;
        }

        private void kdbRefresh_Click(object sender, EventArgs e) => RefreshData();

        /// <summary>
        /// Обработка всех валют
        /// </summary>
        private void KcmiRefreshCurrencies_Click(object sender, EventArgs e)
        {
            // Currency ID 1 is the base for every rate and is never updated itself.
            Currency rub = Currency.FindCurrency(bsCurrencies, 1);
            // The filter is removed so that every currency is refreshed, not only the visible
            // ones.
            bsCurrencies.RemoveFilter();

            foreach (DataRowView cur in bsCurrencies)
            {
                if ((int)cur["ID"] == 1) continue;

                decimal rate = BusinesLogic.API.CurrenciesExchange.GetRate(rub.CodeISO, cur["CodeISO"].ToString());
                // A rate of 1 or less is ignored and the stored value is kept.
                if (rate <= 1) continue;

                cur["Value"] = rate;
                Currency.FindCurrency(bsCurrencies, (int)cur["ID"]).UpdateCurrency();
            }
        }

        private void tsmiFillGoodsWithMinQuantity_Click(object sender, EventArgs e)
        {
            // Moves and orders use the transfer object, the others use the operation's own object.
            int objectID = opData.OperType == ECodeOperationType.Transfer || opData.OperType == ECodeOperationType.RequestSupplier
                            ? opData.ObjectTransfer.ID
                            : opData.Object.ID;

            // The wait window must be closed on every exit path below.
            WaitPlease.ShowAsync(Lang.ПодборДанных);

            if (MinQuantity.GetAllMinQuantities(out List<MinQuantity> quantities, objectID) is false)
            {
                WaitPlease.Close();
                AppLogs.MessageLog(Lang.НетТоваровДляЗаполнения, ELogStatus.Success, true);
                return;
            }

            if (quantities.Count is 0)
            {
                WaitPlease.Close();
                AppLogs.MessageLog(Lang.НетТоваровДляЗаполнения, ELogStatus.Success, true);
                return;
            }

            int cnt = 0;
            // Only goods with a positive minimum quantity are considered.
            foreach (MinQuantity minQuantity in quantities.Where(q => q.Quantity > 0).ToList())
            {
                Good_v3 good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == minQuantity.GoodID && g.Status != 0);

                if (good is null) continue;
                // Without stock data for the good, its stock counts as 0.
                GoodStore line = opData.remoteStore?.FirstOrDefault(r => r.GoodID == good.ID);
                decimal quant = line is null ? 0 : line.Quantity;

                // Example: minimum 10 and stock 4 adds a line with quantity 6. Goods already at or
                // above the minimum are skipped.
                if (quant >= minQuantity.Quantity) continue;

                Item item = new Item(good)
                {
                    Quantity = Math.Abs(minQuantity.Quantity - quant)
                };

                if (methodsOperations.FindEmptyRow(bsCurrentOperation) == false)
                    bsCurrentOperation.AddNew();

                SelectGood_v2(bsCurrentOperation, item, "", true, true, true);
                // The count is used to report "nothing to fill" when no line was added.
                ++cnt;
            }

            WaitPlease.Close();

            if (cnt is 0)
            {
                AppLogs.MessageLog(Lang.НетТоваровДляЗаполнения, ELogStatus.Success, true);
                return;
            }

            ApplicationLog.AddRecord(string.Format(Lang.ДобавленоТоваровВОперациюПриЗаполненииПоМинимальномуКоличеству, cnt), ELogStatus.Success, "TeltaRex Commerce");
        }

        /// <summary>
        /// Контроль загрузки формы. При первом возникновении добавляет пустую строку, если нужно
        /// </summary>
        private void dgvOperation_Layout(object sender, LayoutEventArgs e)
        {
            // This runs once, on the first layout of a document with status 2. Clearing
            // isFirstStart stops later layout events from adding more rows.
            if (isFirstStart && DocStatus == 2)
            {
                if (methodsOperations.FindEmptyRow(bsCurrentOperation) == false)
                {
                    int position = bsCurrentOperation.Add(new Operation());
                    // Focus goes to the name cell of the new empty row so typing starts there.
                    dgvOperation.CurrentCell = dgvOperation["DisplayName", position];
                    dgvOperation.Select();
                }

                isFirstStart = false;
            }
        }

        private void bsaSelectUser_Click(object sender, EventArgs e) => OpenDictionaryUsers();

        #region Обработчики перетаскивания строки в ТЧ

        /// <summary>
        /// перемещение строки: проверка допустимости позиции
        /// </summary>
        private void dgvOperation_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                e.Effect = DragDropEffects.Move;
                Point mouseCoord = dgvOperation.PointToClient(new Point(e.X, e.Y));
                int currRow = dgvOperation.HitTest(mouseCoord.X, mouseCoord.Y).RowIndex;
                // A pointer below the last row highlights the last row.
                currRow = (currRow == -1) ? dgvOperation.Rows.Count - 1 : currRow;

                dgvOperation.Rows[currRow].Selected = true;
                // The drag highlight colour is reset to Highlight in DragDrop.
                dgvOperation.DefaultCellStyle.SelectionBackColor = Color.BurlyWood;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FOperations.dgvOperation_DragOver]", ELogStatus.Success, false, true);
            }
        }

        /// <summary>
        /// перемещение строки ТЧ
        /// </summary>
        private void dgvOperation_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // row under mouse pointer
                Point mouseCoord = dgvOperation.PointToClient(new Point(e.X, e.Y));
                int currRow = dgvOperation.HitTest(mouseCoord.X, mouseCoord.Y).RowIndex;
                // The payload is the source row index placed by CellMouseDown.
                int oldRow = (int)e.Data.GetData(typeof(int));

                // A target of -1 is not rejected here, because it means the row was dropped past
                // the last line.
                if (oldRow < 0 || currRow > dgvOperation.Rows.Count - 1 || oldRow > dgvOperation.Rows.Count - 1 || currRow == oldRow)
                {
                    dgvOperation.DefaultCellStyle.SelectionBackColor = Color.FromKnownColor(KnownColor.Highlight);
                    return;
                }

                // restore normal Row Color
                dgvOperation.DefaultCellStyle.SelectionBackColor = Color.FromKnownColor(KnownColor.Highlight);

                Operation drag = (Operation)dgvOperation.Rows[oldRow].DataBoundItem;

                // если перетащили за последнюю строку, то добавляем после последней (-1)
                if (currRow < 0)
                {
                    // A drop past the last line moves the row to the end.
                    bsCurrentOperation.Remove(drag);
                    bsCurrentOperation.Add(drag);
                    CheckRow();
                    return;
                }

                // перемещаем строку
                bsCurrentOperation.Remove(drag);
                // The index is applied after removal. Example: dragging row 1 onto row 3 removes
                // it, the former row 3 shifts to 2, and the row is inserted at 3, after it.
                bsCurrentOperation.Insert(currRow, drag);
                CheckRow();
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FOperations.dgvOperation_DragDrop]", ELogStatus.Success, false, true);
            }
        }

        /// <summary>
        /// старт перетаскивания строки
        /// </summary>
        private void dgvOperation_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A drag starts only with the left button on the row header (column index -1).
            if (e.Button.HasFlag(MouseButtons.Left) == false || e.ColumnIndex != -1)
                return;

            // нужно завершить редактирование, будут сыпаться ошибки после перемещения
            dgvOperation.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            // Editing is ended before the row moves. Moving a row that is still being edited
            // causes errors.
            dgvOperation.EndEdit();

            // drag handle
            int oldRow = e.RowIndex;
            dgvOperation.DoDragDrop(oldRow, DragDropEffects.Move);
        }
        #endregion
        

        /// <summary>
        /// Открыть диалоговое окно выбора организации
        /// </summary>
        private void OpenDictionaryOrganizations()
        {
            // Only the first selected organisation is used.
            FDictionary dictionary = new FDictionary("", "", false) { TypeData = (int)ECodeDataType.Organizations, TypeChange = (int)ECodeDataType.Organizations };

            if (dictionary.ShowDialog(this) != DialogResult.OK) return;
            if (dictionary.selectedItems == null || dictionary.selectedItems.Count == 0) return;

            opData.Organization = (Organization_v3)dictionary.selectedItems[0];
            ktbOrganization.Text = opData.Organization.DisplayName;

            ChangeFocusControl();
        }

        /// <summary>
        /// Клик на кнопку выбора организации
        /// </summary>
        private void bsaSelectOrganization_Click(object sender, EventArgs e) => OpenDictionaryOrganizations();

        /// <summary>
        /// Поиск организации
        /// </summary>
        private void ktbOrganization_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;

            // Enter tries a lookup by the typed text, and only when nothing is found does it open
            // the dictionary.
            if (Organization_v3.FindMulti(ktbOrganization.Text, out Organization_v3 org) is true)
            {
                opData.Organization = org;
                ktbOrganization.Text = opData.Organization.DisplayName;

                ChangeFocusControl();
                return;
            }

            OpenDictionaryOrganizations();
        }

        /// <summary>
        /// Закрытие формы операции
        /// </summary>
        private void FOperations_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The menu handlers are detached and the menu is disposed, and the stock lists are
            // cleared when the form closes.
            cmsVisibleColumnDataGridView.Opening -= new CancelEventHandler(cmsVisibleColumnDataGridView_Opening);
            cmsVisibleColumnDataGridView.ItemClicked -= new ToolStripItemClickedEventHandler(CmsVisibleColumnDataGridView_ItemClicked);
            cmsVisibleColumnDataGridView.Items.Clear();
            cmsVisibleColumnDataGridView.Dispose();

            opData.store?.Clear();
            opData.remoteStore?.Clear();
            printData.Clear();
        }

        private void dgvSubOperation_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                cmsVisibleColumnDataGridView.Tag = dgvSubOperation;
                cmsVisibleColumnDataGridView.Show(Control.MousePosition);
            }
        }

        private void FOperations_Shown(object sender, EventArgs e) => ChangeFocusControl();
        private void tsmiChaneVatGroup_Click(object sender, EventArgs e) => SelectVatGroup();

        #region --- Прайслисты ---

        /// <summary>
        /// Событие для смены цены на товар
        /// </summary>
        private void tsddbPriceGroup_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // && binds tighter than ||. The change is blocked when the current line holds a good,
            // or when there is more than one line. A current line with no good also blocks, since
            // null differs from 0.
            if (bsCurrentOperation.Current != null && ((Operation)bsCurrentOperation.Current).Good?.ID != 0 && bsCurrentOperation.Count > 0 || bsCurrentOperation.Count > 1)
            {
                AppLogs.MessageLog(Lang.НельзяИзменитьЦеновуюГруппуЕслиДобавленыТовары, ELogStatus.Warning, true);
                return;
            }

            // The clicked item's Tag holds the price group ID.
            opData.priceGroupChangeId = Convert.ToInt32(e.ClickedItem.Tag);
            // Goods are reloaded so their prices come from the newly chosen price group.
            LoadGoods(opData.Object, true);

            ApplicationLog.AddRecord(string.Format(Lang.ИзмененаЦеноваяГруппаНаДляОперации, tsddbPriceGroup.Text, Text), ELogStatus.Success, "TeltaRex Commerce");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
