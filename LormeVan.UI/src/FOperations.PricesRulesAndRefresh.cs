using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Krypton.Toolkit;
using LormeVan.DeviceManager;
using Newtonsoft.Json;
using static LormeVan.BusinesLogic.ApplicationLog;
using System.IO;

namespace LormeVan.UI
{
    public partial class FOperations : Form
    {
        /// <summary>
        /// Сохраняем изменения в настройках формы
        /// </summary>
        void Serializing()
        {
            try
            {
                SerializationData serializationData = new SerializationData
                {
                    FormOperations = new FormOperations
                    {
                        LastPayType = this.lastPayType
                    }
                };
                List<DictMenu> dictMenu = new List<DictMenu>();
                List<DictMenu> SubdictMenu = new List<DictMenu>();
                serializationData.FormOperations.IsPrintDocs = (bshgPrintDocs.Checked == ButtonCheckState.Checked);
                serializationData.FormOperations.IsAutoSave = (bshgAutoSave.Checked == ButtonCheckState.Checked);
                serializationData.FormOperations.IsEnterQuantity = (bshgEnterQuantity.Checked == ButtonCheckState.Checked);
                serializationData.FormOperations.IsChangePrepay = (bshgChangePrepay.Checked == ButtonCheckState.Checked);

                foreach (DataGridViewColumn column in dgvOperation.Columns)
                {
                    dictMenu.Add(new DictMenu { Name = column.Name, Checked = column.Visible, DisplayIndex = column.DisplayIndex });
                }

                serializationData.FormOperations.GridHeaderMenu = dictMenu;

                // When the sub-grid is hidden an empty list is stored for it.
                if (dgvSubOperation.Visible)
                {
                    foreach (DataGridViewColumn column in dgvSubOperation.Columns)
                    {
                        SubdictMenu.Add(new DictMenu { Name = column.Name, Checked = column.Visible, DisplayIndex = column.DisplayIndex });
                    }
                }

                serializationData.FormOperations.GridSubHeaderMenu = SubdictMenu;

                // The layout is stored per operation type, so each document type keeps its own
                // columns and options.
                Serializing_v2.Save(Name + opData.TypeOperation, serializationData, false);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(FOperations)}.{nameof(Serializing)}]");
            }
        }

        /// <summary>
        /// Получаем данные о состоянии этой формы
        /// </summary>
        void Deserializing()
        {
            try
            {
                // With nothing stored under this key the form keeps its designer defaults.
                if (!Serializing_v2.Load(Name + opData.TypeOperation, out var serializationData)) return;
                this.lastPayType = serializationData.FormOperations.LastPayType;
                bshgPrintDocs.Checked = serializationData.FormOperations.IsPrintDocs ? ButtonCheckState.Checked : ButtonCheckState.Unchecked;
                bshgAutoSave.Checked = serializationData.FormOperations.IsAutoSave ? ButtonCheckState.Checked : ButtonCheckState.Unchecked;
                bshgEnterQuantity.Checked = serializationData.FormOperations.IsEnterQuantity ? ButtonCheckState.Checked : ButtonCheckState.Unchecked;
                bshgChangePrepay.Checked = serializationData.FormOperations.IsChangePrepay ? ButtonCheckState.Checked : ButtonCheckState.Unchecked;

                foreach (var item in serializationData.FormOperations.GridHeaderMenu)
                {
                    // Если есть такой столбец
                    if (dgvOperation.Columns[item.Name] != null)
                    {
                        switch (item.Name)
                        {
                            // The when-guard covers both names, so while HideGoodPriceIn is on
                            // (default true) these columns stay hidden whatever was saved, and
                            // continue skips restoring their position.
                            case "VatIn" or "PriceIn" when Configuration_v2.GetBool("HideGoodPriceIn", true):
                                dgvOperation.Columns[item.Name].Visible = false;
                                continue;
                            // Same for the real-quantity columns, but HideRealQuantity defaults to
                            // false, so the saved visibility applies unless it is switched on.
                            case "RealQuantity" or "RealRemoteQuantity" when Configuration_v2.GetBool("HideRealQuantity", false):
                                dgvOperation.Columns[item.Name].Visible = false;
                                continue;
                            default:
                                dgvOperation.Columns[item.Name].Visible = item.Checked;
                                break;
                        }
                        // Only positive indexes are applied; a saved index of 0 leaves the column
                        // where the designer put it.
                        if (item.DisplayIndex > 0)
                        {
                            dgvOperation.Columns[item.Name].DisplayIndex = item.DisplayIndex;
                        }
                    }
                }

                // The sub-grid layout is restored only while that grid is visible and a list was
                // stored.
                if (dgvSubOperation.Visible && serializationData.FormOperations.GridSubHeaderMenu != null)
                {
                    foreach (var item in serializationData.FormOperations.GridSubHeaderMenu)
                    {
                        // Если есть такой столбец
                        if (dgvSubOperation.Columns[item.Name] != null)
                        {
                            dgvSubOperation.Columns[item.Name].Visible = item.Checked;
                            if (item.DisplayIndex > 0)
                            {
                                dgvSubOperation.Columns[item.Name].DisplayIndex = item.DisplayIndex;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(FOperations)}.{nameof(Deserializing)}]");
            }
        }

        /// <summary>
        /// Перехватчик ошибок в заполняемой таблице
        /// </summary>
        private void dgvCurrent_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Index -1 is the row header, which has no column to check.
            if (e.ColumnIndex == -1) return;
            var dataGridView = sender as DataGridView;

            // Only double and decimal columns are handled; errors in other columns return without
            // changes.
            if (dataGridView.Columns[e.ColumnIndex].ValueType != typeof(double) && dataGridView.Columns[e.ColumnIndex].ValueType != typeof(decimal)) return;
            // Only a cell left blank is handled; a non-blank invalid value returns unhandled.
            if (!string.IsNullOrWhiteSpace(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString())) return;

            // Cancel the edit on the binding source behind the grid that raised the error.
            if (dataGridView.Name == nameof(dgvSubOperation))
            {
                bsSubOperation.CancelEdit();
            }
            else
            {
                bsCurrentOperation.CancelEdit();
            }

            e.Cancel = true;
        }

        /// <summary>
        /// Заполнить операцию из указанного файла
        /// </summary>
        private void tsmiSelectedGoodsInFile_Click(object sender, EventArgs e)
        {
            try
            {
                ofdImportFile.Filter = $"CSV {Resources.Lang.Файл}|*.csv|{Resources.Lang.ВсеФайлы}|*.*";
                if (ofdImportFile.ShowDialog(this) != DialogResult.OK) return;

                var dataType = EDataType.ШтрихКод;

                using (FSelectElement fSelectElement = new FSelectElement())
                {
                    // Cancelling the format choice leaves the document unchanged, although a file
                    // was already picked.
                    if (fSelectElement.ShowDialog() != DialogResult.OK) return;
                    dataType = fSelectElement.DataType;
                }

                tsslStatus.Text = Resources.Lang.ВыполняетсяЗаполнениеОперацииИзФайла;
                // The grid stays hidden while rows are added and is shown again after the loop.
                dgvOperation.Visible = false;
                List<string> barcodesIsNotFound = new List<string>();

                switch (dataType)
                {
                    case EDataType.ШтрихКод:
                        foreach (var item in CsvCommon.GetBarcode(ofdImportFile.FileName))
                        {
                            // Reuse the existing empty row or append one, so the found good lands
                            // in the current row that the lines below read.
                            if (!methodsOperations.FindEmptyRow(bsCurrentOperation)) bsCurrentOperation.AddNew();
                            if (!SearchGood_v2(item.Barcode, null, true))
                            {
                                // In barcode-only mode only barcodes of up to 13 characters are
                                // offered for fast creation; longer ones are only logged.
                                if (item.Barcode.Length <= 13)
                                    barcodesIsNotFound.Add(item.Barcode);
                                AppLogs.MessageLog(string.Format(Resources.Lang.ТоварСШтрихкодомНеБылНайденИДобавлен, item.Barcode), ELogStatus.Information, false);
                                continue;
                            }
                            CalcTotalRow(null, null);
                        }
                        break;
                    case EDataType.ШтрихкодИКоличество:
                        foreach (var item in CsvCommon.GetBarcodeQuantity(ofdImportFile.FileName))
                        {
                            if (!methodsOperations.FindEmptyRow(bsCurrentOperation)) bsCurrentOperation.AddNew();
                            if (!SearchGood_v2(item.Barcode, null, true))
                            {
                                barcodesIsNotFound.Add(item.Barcode);
                                AppLogs.MessageLog(string.Format(Resources.Lang.ТоварСШтрихкодомНеБылНайденИДобавлен, item.Barcode), ELogStatus.Information, false);
                                continue;
                            }
                            ((Operation)bsCurrentOperation.Current).Quantity = item.Quantity;
                            CalcTotalRow(null, null);
                        }
                        break;
                    case EDataType.КодИКоличество:
                        foreach (var item in CsvCommon.GetCodeQuantity(ofdImportFile.FileName))
                        {
                            if (!methodsOperations.FindEmptyRow(bsCurrentOperation)) bsCurrentOperation.AddNew();
                            // Codes go through the same search as text; unmatched codes are only
                            // logged and never offered for creation.
                            if (!SearchGood_v2(item.Code.ToString(), null, true))
                            {
                                AppLogs.MessageLog(string.Format(Resources.Lang.ТоварСКодом0НеБылНайденИДобавлен, item.Code), ELogStatus.Information, false);
                                continue;
                            }
                            ((Operation)bsCurrentOperation.Current).Quantity = item.Quantity;
                            CalcTotalRow(null, null);
                        }
                        break;
                }

                dgvOperation.Visible = true;
                tsslStatus.Text = string.Empty;
                int lastVisibleRow = dgvOperation.Rows.GetLastRow(DataGridViewElementStates.Visible);
                dgvOperation.CurrentCell = dgvOperation["DisplayName", lastVisibleRow];

                AddRecord(AppLogs.MessageLog("Выполнено заполнение из файла: " + ofdImportFile.FileName, ELogStatus.Information, true), ELogStatus.Information);

                if (barcodesIsNotFound != null && barcodesIsNotFound.Count > 0)
                {
                    // Unmatched barcodes are collected across the whole file and offered for
                    // creation once, after the fill.
                    using var fFastCreateGood = new FFastCreateGoods(1, barcodesIsNotFound);
                    fFastCreateGood.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                dgvOperation.Visible = true;
                tsslStatus.Text = string.Empty;
                AppLogs.MessageLog(ex, $"Метод [{nameof(FOperations)}.{nameof(tsmiSelectedGoodsInFile)}]");
            }
        }

        /// <summary>
        /// Добавление номера строки у таблице с травом на страницу
        /// </summary>
        private void DataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            var dataGridView = sender as DataGridView;
            var strRow = dataGridView.Rows[e.RowIndex].HeaderCell.Value;
            // Header text is the 1-based row number (index 0 shows "1") and is written only when
            // it differs, so repaints do not keep resetting it.
            if (strRow == null || !strRow.Equals((e.RowIndex + 1).ToString()))
            {
                dataGridView.Rows[e.RowIndex].HeaderCell.Value = (e.RowIndex + 1).ToString();
            }
        }

        /// <summary>
        /// Проверка при вводе данных даты и времени документа
        /// </summary>
        private void ChangeDateTimeOperations()
        {
            if (dgvOperation.Enabled && !dgvOperation.ReadOnly)
            {
                switch (opData.OperType)
                {
                    // For these types any date is accepted and only logged, with no stock reload
                    // or confirmation.
                    case ECodeOperationType.ПереносВПрочемРасход:
                    case ECodeOperationType.ПереносВПрочемПриход:
                    case ECodeOperationType.НеПроведенный:
                    case ECodeOperationType.Прихранивание:
                        AddRecord(string.Format(Resources.Lang.ИзмененаДатаДокументаНа0, dtpDateOperation.Value), ELogStatus.Warning);
                        break;
                    default:
                        // A back-dated document is refused when IsExistDocument finds a document
                        // for this object between that date and now; otherwise the user must
                        // confirm.
                        if (dtpDateOperation.Value.Date < DateTime.Today)
                        {
                            if (Operations.IsExistDocument(dtpDateOperation.Value, opData.Object.ID))
                            {
                                AppLogs.MessageLog(Resources.Lang.НеВозможноПровестиОперациюЗаднимЧисломМеждуПланируемойДатойОперацииИТекущейДатойИмеютсяСформированныеПереучеты, ELogStatus.Warning, true);
                                dtpDateOperation.Value = DateTime.Now;
                                return;
                            }
                            if (MessageBox.Show(Resources.Lang.ВыДействительноХотитеПровестиОперациюЗаднимЧислом, Resources.Lang.Внимание, MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                                DialogResult.Yes)
                            {
                                PreparingPanelOptions(false);
                                dtpDateOperation.Value = DateTime.Now;
                                return;
                            }
                            PreparingPanelOptions(true);
                            // After confirmation stock is reloaded as of the chosen date and every
                            // line's RealQuantity is replaced; a line with no stock record gets
                            // zero.
                            opData.store = GoodStore.GetQuantities(dtpDateOperation.Value, opData.Object.ID);
                            AddRecord(string.Format(Resources.Lang.ПользовательПодтвердилПроведениеДокументаЗаднимЧислом, dtpDateOperation.Value), ELogStatus.Warning);
                            foreach (Operation op in bsCurrentOperation)
                            {
                                // Rows whose good ID and attribute ID are both 0 are empty entry
                                // rows and are skipped.
                                if (op.Good?.ID == 0 && op.AttributeID == 0) continue;
                                var goodStore = opData.store.FirstOrDefault(s => s.GoodID == op.Good.ID && s.AttributeID == op.AttributeID);
                                op.RealQuantity = goodStore != null ? goodStore.Quantity : decimal.Zero;
                            }
                            bsCurrentOperation.EndEdit();
                            dgvOperation.Refresh();
                        }
                        else if (dtpDateOperation.Value.Date > DateTime.Today)
                        {
                            if (MessageBox.Show(Resources.Lang.ВыДействительноХотитеПровестиОперациюБудущимЧислом, Resources.Lang.Внимание, MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                                DialogResult.Yes)
                            {
                                PreparingPanelOptions(false);
                                dtpDateOperation.Value = DateTime.Now;
                                return;
                            }
                            PreparingPanelOptions(true);
                            AddRecord(string.Format(Resources.Lang.ПользовательИзменилДатуДокументаНаБудущееЧисло, dtpDateOperation.Value), ELogStatus.Warning);
                        }
                        else
                        {
                            // Only a value dated today reaches this branch.
                            PreparingPanelOptions(false);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Если нажат Enter вернуться в таблицу с товарами
        /// </summary>
        private void dtpDateOperation_KeyDown(object sender, KeyEventArgs e)
        {
            // Moving focus to the grid also raises Leave, which runs the date check.
            if (e.KeyCode == Keys.Return) dgvOperation.Select();
        }

        /// <summary>
        /// Перед выходом из контрола с вводом даты проверить введённые данные
        /// </summary>
        private void dtpDateOperation_Leave(object sender, EventArgs e)
        {
            ChangeDateTimeOperations();
        }

        /// <summary>
        /// Применить правила цен
        /// </summary>
        /// <param name="IsVisible"></param>
        private void ApplyPricesRules(bool IsVisible = false)
        {
            // With IsVisible true nothing is applied.
            if (IsVisible) return;

            bsOpWithRules = new BindingSource();
            bsOpWithRules.Clear();

            // Если правила не используются - назначим тот же самый список для вывода
            if (!CurrentSettings_v2.UsePricesRules)
            {
                // With rules off no copy is made: the preview shares the live list, so nothing
                // below runs and the grid stays bound and editable.
                bsOpWithRules = bsCurrentOperation;
                return;
            }

            // Полная копия
            foreach (Operation item in bsCurrentOperation)
                bsOpWithRules.Add((Operation)item.Clone());
            bsOpWithRules.EndEdit();

            // Применим все действующие правила
            methodsRules.ActivateRules(bsOpWithRules, opData, ELoyaltyTypeStart.ПриИзменененииВОперациях);
            // If a rule stops the operation, return before binding the copy, so the grid keeps
            // showing the original lines and stays unlocked.
            if (opData.IsStopOperation)
                return;

            bsOpWithRules.EndEdit();
            // Расчитаем изменённые данные и подитоги
            foreach (Operation item in bsOpWithRules)
            {
                // Rules may have changed prices, so VAT, margin and row totals are recomputed on
                // the copies.
                item.VatIn = MethodsOperations.CalcVat(item.PriceIn, item.VatInGroup.VatValue);
                item.VatOut = MethodsOperations.CalcVat(item.PriceOut, item.VatOutGroup.VatValue);

                item.GoodMargin = CalcMargin(item);
                CalcTotalRow(bsOpWithRules, item);
            }

            // Keep the designed columns when the data source is swapped.
            dgvOperation.AutoGenerateColumns = false;
            dgvOperation.DataSource = bsOpWithRules;
            chbViewPricesRules.Checked = true;

            CheckRow(bsOpWithRules);

            // Блокируем ввод и панели
            dgvOperation.ReadOnly = true;
            tlpCommonData.Enabled = false;
            tlpAdvData.Enabled = false;
            flpOptions.Enabled = false;
            pBottomInfo.Enabled = false;
        }

        /// <summary>
        /// Отменить действия правил цен
        /// </summary>
        private void CancelPricesRules()
        {
            dgvOperation.DataSource = bsCurrentOperation;
            chbViewPricesRules.Checked = false;

            CheckRow(null);

            // Разблокируем ввод и панели
            dgvOperation.ReadOnly = false;
            tlpCommon.Enabled = true;
            tlpCommonData.Enabled = true;
            tlpAdvData.Enabled = true;
            flpOptions.Enabled = true;
            pBottomInfo.Enabled = true;
            // Column locks are kept as bool values in each column's Tag and are reapplied after
            // the grid is unlocked.
            CheckLockColumns();
        }

        /// <summary>
        /// Проверить и закрыть требуемые колонки
        /// </summary>
        private void CheckLockColumns()
        {
            foreach (DataGridViewColumn item in dgvOperation.Columns)
            {
                // A column with no Tag keeps its current ReadOnly state; a non-null Tag must be a
                // bool.
                if (item.Tag == null) continue;
                item.ReadOnly = (bool)item.Tag;
            }
        }

        /// <summary>
        /// Применить или отменить правила цен
        /// </summary>
        private void tsbViewPricesRules_Click(object sender, EventArgs e)
        {
            if (chbViewPricesRules.Checked)
            {
                CancelPricesRules();
                return;
            }

            // Commit the cell being edited first so its value is included in the cloned lines.
            dgvOperation.EndEdit();
            ApplyPricesRules(false);
        }

        /// <summary>
        /// Запуск автосохранения
        /// </summary>
        private async void tAutoSave_Tick(object sender, EventArgs e)
        {
            if (bshgAutoSave.Checked == ButtonCheckState.Unchecked) return;
            if (dgvOperation.ReadOnly || !dgvOperation.Enabled) return;
            if (bsCurrentOperation.Current == null) return;
            // A document whose only row is an empty entry row is not saved.
            if (((Operation)bsCurrentOperation.Current).Good?.ID == 0 && bsCurrentOperation.Count == 1) return;
            switch (opData.OperType)
            {
                // Transfer documents cannot be saved without a target object; the tick is skipped
                // with a warning.
                case ECodeOperationType.Transfer or ECodeOperationType.ВерсийноеПеремещение when opData.ObjectTransfer ==
                                                 null || opData.ObjectTransfer.ID == 0:
                    AppLogs.MessageLog($"{Resources.Lang.НеВыбранОбъектДляПеремещенияАвтосохранениеНевозможно}", ELogStatus.Warning, false);
                    return;
            }

            // On failure the status bar turns red and the failure text is appended to whatever
            // status is shown.
            if (!await SaveNotApplyAsync())
            {
                tsslStatus.Text += Resources.Lang.НеУспешноССимволами;
                tsslStatus.BackColor = Color.Red;
                return;
            }

            AddRecord(string.Format(Resources.Lang.ВыполненоАвтоматическоеСохранениеДокументаДляОбъекта, opData.CurrentDoc, opData.OperTypeName, opData.Object.DisplayName), ELogStatus.Information);

            // The asterisk in the caption marks a document that was saved by the timer.
            Text = $@"*{opData.OperTypeName} №{opData.CurrentDoc}";
            khgCommon.ValuesPrimary.Heading = Text;
            // Tag joins type, document number and object ID with no separator; for values 5, 12
            // and 3 it is "5123".
            Tag = $"{opData.TypeOperation}{opData.CurrentDoc}{opData.Object.ID}";

            tsslStatus.Text = string.Format(Resources.Lang.АвтосохранениеСДатой, DateTime.Now);
            tsslStatus.BackColor = Color.LimeGreen;
        }

        private void BsCurrentOperation_CurrentItemChanged(object sender, EventArgs e)
        {
            var op = ((Operation)bsCurrentOperation.Current);
        }

        /// <summary>
        /// Обновляем информационную панель если текущее значение было изменено
        /// </summary>
        private void BsCurrentOperation_PositionChanged(object sender, EventArgs e)
        {
            // Current is null while the list is empty.
            if (bsCurrentOperation.Current == null) return;

            var op = (Operation)bsCurrentOperation.Current;
            FillComponents(op);

        }

        /// <summary>
        /// Удаляем текущую позицию
        /// </summary>
        private void RemovePosition()
        {
            bsCurrentOperation.RemoveCurrent();
            // The grid always keeps one empty entry row, so after removing a line an empty one is
            // found or added before selecting.
            if (!methodsOperations.FindEmptyRow(bsCurrentOperation)) bsCurrentOperation.AddNew();
            bsCurrentOperation.EndEdit();
            dgvOperation["DisplayName", bsCurrentOperation.Position].Selected = true;
        }

        /// <summary>
        /// Если переменной существует атрибут - добавить его в базу и в текущую операцию
        /// </summary>
        /// <param name="goodAttribute"></param>
        private void AddAttribute(GoodAttribute_v3 goodAttribute)
        {
            var currentOp = (Operation)bsCurrentOperation.Current;

            // Если атрибут имеет значение Нет - удалить позицию и выйти
            if (string.IsNullOrWhiteSpace(goodAttribute.Value))
            {
                RemovePosition();
                return;
            }

            // Every failure path below calls RemovePosition and returns before ts.Complete, so the
            // current line is dropped whenever the attribute is not created.
            using (var ts = TransactionBuilder.TransactionSuppress())
            {
                // Если выбранный тип не "Товар с характеристикой"
                if (currentOp.Good.TypeID != (int)EGoodType.ТоварСХарактеристикой)
                {
                    // Если товар уже был в операциях
                    if (currentOp.Good.IsExistOperations())
                    {
                        AppLogs.MessageLog(Resources.Lang.ТоварРанееУчаствовалВОперацияхНеВозможноИзменитьТипТовара, ELogStatus.Warning, true);
                        RemovePosition();
                        return;
                    }

                    // Если нет(No) - выйти
                    if (MessageBox.Show(this, Resources.Lang.ТипДанногоТовараНеЯвляетсяТоварСХарактеристикойХотитеИзменитьТипИСоздатьХарактеристику, Resources.Lang.Внимание,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        RemovePosition();
                        return;
                    }

                    // Если не удалось изменить тип товара - выйти
                    if (!currentOp.Good.UpdateGoodType(EGoodType.ТоварСХарактеристикой))
                    {
                        AppLogs.MessageLog(Resources.Lang.НеУдалосьИзменитьТипТовара, ELogStatus.Warning, true);
                        RemovePosition();
                        return;
                    }
                    // Keep the in-memory good in step with the type just stored.
                    currentOp.Good.TypeID = (int)EGoodType.ТоварСХарактеристикой;
                }

                // Если не указана группировка - указать дату операции
                goodAttribute.Grouping = string.IsNullOrWhiteSpace(goodAttribute.Grouping) ? dtpDateOperation.Value.ToShortDateString() : goodAttribute.Grouping;

                goodAttribute.TypeID = (int)EGoodAttributeType.РучнойВводДата;

                // Если не удалось создать атрибут - выйти
                if (!goodAttribute.Add(Text))
                {
                    AppLogs.MessageLog(Resources.Lang.НеУдалосьСоздатьХарактеристикуДляТовара, ELogStatus.Warning, true);
                    RemovePosition();
                    return;
                }

                ts.Complete();
            }
            // goodAttribute.ID is read below only after Add has succeeded.
            AddRecord(string.Format(Resources.Lang.СозданаНоваяХарактеристикаКТоваруС, goodAttribute.Value, currentOp.Good.DisplayName, currentOp.Good.ID), ELogStatus.Information);

            // Добавим новый атрибут в список
            TeltaRexData.Attributes.Add(goodAttribute);

            // Добавить новый атрибут в текущую операцию
            currentOp.AttributeID = goodAttribute.ID;
            currentOp.AttributeValue = goodAttribute.Value;
            currentOp.ExpirationDate = goodAttribute.ExpirationDate;
            bsCurrentOperation.EndEdit();
        }

        /// <summary>
        /// Обновляем товары/характеристики/цены/остатки если таковые изменились
        /// </summary>
        private void RefreshData()
        {
            if (dgvOperation.Enabled && !dgvOperation.ReadOnly)
            {
                if (MessageBox.Show(Resources.Lang.ПроцедураОбновленияДанныхМожетЗанятьНекотороеВремяВыДействительноХотитеПродолжить, Resources.Lang.Внимание,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    tsslStatus.Text = Resources.Lang.ВыполняетсяОбновлениеДанных;
                    // Refresh the status bar at once so the message shows before the long reload
                    // blocks the UI thread.
                    ssOperations.Refresh();
                    // Goods are reloaded with the document's price group and the stock held in
                    // opData.store.
                    TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
                    // Обновим данные если организация работает без НДС
                    if (opData.Organization.VatGroupID == 0)
                    {
                        foreach (Operation op in bsCurrentOperation)
                        {
                            op.VatIn = MethodsOperations.CalcVat(op.PriceIn, op.VatInGroup.VatValue);
                            op.VatOut = MethodsOperations.CalcVat(op.PriceOut, op.VatOutGroup.VatValue);
                            CalculateDifferentPrice(bsCurrentOperation, op);
                        }
                    }
                    tsslStatus.Text = string.Empty;
                    ssOperations.Refresh();
                }
            }
        }

        /// <summary>
        /// Выбор документа для прикрепления к операции
        /// </summary>
        private void SelectDocFile()
        {
            if (!string.IsNullOrWhiteSpace(opData.FilePath))
            {
                // For statuses other than 0 and 2 an attached file can only be opened; for 0 and 2
                // the user may open or replace it.
                if (DocStatus != 0 && DocStatus != 2)
                {
                    var fileInf = new FileInfo(opData.FilePath);
                    if (fileInf.Exists)
                        System.Diagnostics.Process.Start(opData.FilePath);
                    else
                        AppLogs.MessageLog(string.Format(Resources.Lang.ФайлПоУказанномуПутиНеНайден, opData.FilePath), ELogStatus.Warning, true);
                }
                else
                {
                    var dr = MessageBox.Show(Resources.Lang.ФайлУжеПрикреплёнКОперацииПриНажатииДаБудетОткрытФайлПриНажатииНетМожноЗаменитьПрикрепленныйФайл, Resources.Lang.ВыборДействия, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    // Cancel leaves the attachment as it is.
                    switch (dr)
                    {
                        case DialogResult.No:
                            ofdImportFile.Filter = "Все файлы|*.*";
                            if (ofdImportFile.ShowDialog(this) != DialogResult.OK) return;
                            var file = new FileInfo(ofdImportFile.FileName);
                            opData.FilePath = ofdImportFile.FileName;
                            bshgDocFile.Text = $"{Resources.Lang.ПрикреплённыйФайл}: {file.Name}";
                            if (DocStatus != 0 && DocStatus != 2)
                                Operations.InsertUpdateFile(opData, opData.CurrentDoc);
                            break;
                        case DialogResult.Yes:
                            var fileInf = new FileInfo(opData.FilePath);
                            if (fileInf.Exists)
                                System.Diagnostics.Process.Start(opData.FilePath);
                            else
                                AppLogs.MessageLog(string.Format(Resources.Lang.ФайлПоУказанномуПутиНеНайден, opData.FilePath), ELogStatus.Warning, true);
                            break;
                    }
                }
            }
            else
            {
                ofdImportFile.Filter = "Все файлы|*.*";
                if (ofdImportFile.ShowDialog(this) != DialogResult.OK) return;
                var file = new FileInfo(ofdImportFile.FileName);
                opData.FilePath = ofdImportFile.FileName;
                bshgDocFile.Text = $"{Resources.Lang.ПрикреплённыйФайл}: {file.Name}";
                // For statuses 0 and 2 the path is kept only in opData and not written through
                // InsertUpdateFile here.
                if (this.DocStatus != 0 && DocStatus != 2)
                    Operations.InsertUpdateFile(opData, opData.CurrentDoc);
            }
        }
    }
}
