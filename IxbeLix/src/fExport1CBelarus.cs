/*
 * A Windows Forms dialog that collects parameters for exchanging data with 1C, keeps them between
 * sessions and hands the actual work to a shared Methods_1CBelarus instance. On load it restores
 * saved values through Serializing_v2, keyed by the form's Name, and then fills in default folders
 * for any paths that are still blank. Both start buttons and closing the form save the current
 * values first. Export requires at least one data category to be ticked, and import requires a
 * product comparison mode. Progress messages from the ChangeRestSum event are shown in the status
 * strip.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.UI;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using LormeVan.BusinesLogic.API.TeltaRexMetrics;

namespace IxbeLix
{
    public partial class fExport1CBelarus : Form
    {
        /// <summary>
        /// One instance serves both export and import, and its ChangeRestSum event is what feeds
        /// the status label.
        /// </summary>
        Methods_1CBelarus methods = new Methods_1CBelarus();
        /// <summary>
        /// Comma-joined IDs from the last dictionary selection, kept beside the display names in
        /// tbObjects; the pair is saved and restored together.
        /// </summary>
        string ObjectsID = string.Empty;
        string PartnersID = string.Empty;
        /// <summary>
        /// Holds FSelectOperType.CurrentSelect and is passed to the dialog again as its starting
        /// selection.
        /// </summary>
        string OperType = string.Empty;

        public fExport1CBelarus()
        {
            // Name is assigned inside InitializeComponent, so the metrics call and the save/load
            // key both depend on this running first.
            InitializeComponent();

            Metrics.AddStatisticsAsync(new ItemStatistics { MethodName = Name, Note = "Открытие окна 1С Беларусь" });
        }
        //Сериализация формы
        private void Serializing()
        {
            try
            {
                // Any exception here is logged and swallowed, so a failed save never stops an
                // export, an import or the closing of the form.
                SerializationData data = new SerializationData { FormExport1CRenridex = new FormExport1CRenridex() };
                data.FormExport1CRenridex.DateStart = dtpStart.Value;
                data.FormExport1CRenridex.DateEnd = dtpEnd.Value;
                data.FormExport1CRenridex.isGoods = chbGoods.Checked;
                data.FormExport1CRenridex.isNotFiscal = chbNotFiscal.Checked;
                data.FormExport1CRenridex.isOperations = chbOperations.Checked;
                data.FormExport1CRenridex.isPartners = chbPartners.Checked;
                data.FormExport1CRenridex.isPayments = chbPayments.Checked;
                data.FormExport1CRenridex.DocNumbers = tbDocNumbers.Text;
                data.FormExport1CRenridex.PathIn = tbPathIn.Text;
                data.FormExport1CRenridex.PathOut = tbPathOut.Text;
                data.FormExport1CRenridex.ImportSett = cbSettImport.SelectedIndex;
                data.FormExport1CRenridex.PathNotFscal = tbPathNotFiscal.Text;

                // Each list is stored as a pair: the visible text goes in Value and the
                // comma-separated IDs go in ValueAdv, so a restore brings back both what is shown
                // and what is sent.
                data.FormExport1CRenridex.ListObjects = new ListValue { Name = "Objects", Value = tbObjects.Text, ValueAdv = ObjectsID };
                data.FormExport1CRenridex.ListOpertype = new ListValue { Name = "Opertype", Value = tbOperType.Text, ValueAdv = OperType };
                data.FormExport1CRenridex.ListPartners = new ListValue { Name = "Partners", Value = tbPartnersGroups.Text, ValueAdv = PartnersID };

                data.FormExport1CRenridex.isUpdateGoods = chbIsUpdateGood.Checked;

                // Uses the same Name key that Deserializing loads from.
                Serializing_v2.Save(Name, data, false);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализации просмотра ТТН.", ELogStatus.Error, false, true);
            }
        }
        //Восстановление параметров
        private void Deserializing()
        {
            try
            {
                // When nothing has been saved yet, the controls keep their designer defaults and
                // the Load handler fills in the paths.
                if (!Serializing_v2.Load(Name, out SerializationData Data))
                    return;

                // Values are applied in order inside one try block, so a value that throws (a date
                // outside the picker's range, an index outside -1..2) leaves every later control
                // unrestored.
                dtpStart.Value = Data.FormExport1CRenridex.DateStart;
                dtpEnd.Value = Data.FormExport1CRenridex.DateEnd;
                chbGoods.Checked = Data.FormExport1CRenridex.isGoods;
                chbNotFiscal.Checked = Data.FormExport1CRenridex.isNotFiscal;
                chbOperations.Checked = Data.FormExport1CRenridex.isOperations;
                chbPartners.Checked = Data.FormExport1CRenridex.isPartners;
                chbPayments.Checked = Data.FormExport1CRenridex.isPayments;
                tbObjects.Text = Data.FormExport1CRenridex.ListObjects.Value;
                ObjectsID = Data.FormExport1CRenridex.ListObjects.ValueAdv;
                tbPartnersGroups.Text = Data.FormExport1CRenridex.ListPartners.Value;
                PartnersID = Data.FormExport1CRenridex.ListPartners.ValueAdv;
                tbOperType.Text = Data.FormExport1CRenridex.ListOpertype.Value;
                OperType = Data.FormExport1CRenridex.ListOpertype.ValueAdv;
                tbDocNumbers.Text = Data.FormExport1CRenridex.DocNumbers;
                tbPathIn.Text = Data.FormExport1CRenridex.PathIn;
                tbPathOut.Text = Data.FormExport1CRenridex.PathOut;
                tbPathNotFiscal.Text = Data.FormExport1CRenridex.PathNotFscal;
                cbSettImport.SelectedIndex = Data.FormExport1CRenridex.ImportSett;
                // CheckedChanged fires only when the value actually changes, and the designer text
                // already matches the unchecked state.
                chbIsUpdateGood.Checked = Data.FormExport1CRenridex.isUpdateGoods;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка десериализации справочника.", ELogStatus.Error, false, true);
            }
        }
        // запуск экспорта
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Saves before validating, so the settings persist even when the run is refused.
            Serializing();

            DateTime dataStart = dtpStart.Value;
            DateTime dataEnd = dtpEnd.Value;

            // At least one of the four categories must be ticked, otherwise ExportData is never
            // called.
            if (!chbGoods.Checked && !chbOperations.Checked && !chbPayments.Checked && !chbPartners.Checked)
            {
                AppLogs.MessageLog("Не выбраны данные для загрузки. Продолжение невозможно", ELogStatus.Error, true);
                return;
            }

            ApplicationLog.AddRecord("Запуск экспорта данных", ELogStatus.Error, "Экспорт Импорт 1С");

            // Subscribed before ExportData so that progress messages raised during the run reach
            // the status bar.
            methods.ChangeRestSum += new Methods_1CBelarus.С1EventArgsHandler(OpData_ChangeRestSum);

            // Object, partner and operation filters go in as the stored ID strings; document
            // numbers go in as the raw textbox text.
            methods.ExportData(out int countGood, out int countOperation, out int countGroup, out int countPayment,
                tbPathOut.Text, tbPathNotFiscal.Text, dataStart, dataEnd,
                chbGoods.Checked, chbOperations.Checked, chbPayments.Checked, chbPartners.Checked, chbNotFiscal.Checked,
                ObjectsID, PartnersID, OperType, tbDocNumbers.Text);

            AppLogs.MessageLog($"Выгрузка данных успешно завершена. Выбранные параметры:\n" +
                $"Дата от: {dataStart}, \n" +
                $"Дата до: {dataEnd},\n" +
                $"Товары: {chbGoods.Checked},\n" +
                $"Операции: {chbOperations.Checked},\n" +
                $"Оплаты: {chbPayments.Checked},\n" +
                $"Партнеры: {chbPartners.Checked},\n" +
                $"Нефискальные: {chbNotFiscal.Checked},\n" +
                $"Объект: {tbObjects.Text}, ID: {ObjectsID},\n" +
                $"Партнер(ы): {tbPartnersGroups.Text}, ID: {PartnersID},\n" +
                $"Операция(и): {tbOperType.Text}, ID: {OperType},\n" +
                $"Номера документов: {tbDocNumbers.Text}",
                ELogStatus.Error, false);

            // Only non-zero counts are listed; if all four are zero the message box shows empty
            // text.
            var sb = new System.Text.StringBuilder();
            if (countGood > 0)
            {
                sb.AppendLine($"Экспортировано {countGood} товаров");
            }
            if (countGroup > 0)
            {
                sb.AppendLine($"Экспортировано {countGroup} партнеров");
            }
            if (countPayment > 0)
            {
                sb.AppendLine($"Экспортировано {countPayment} оплат");
            }
            if (countOperation > 0)
            {
                sb.AppendLine($"Экспортировано {countOperation} операций");
            }
            AppLogs.MessageLog(sb.ToString(), ELogStatus.Error, true);

            ApplicationLog.AddRecord("Экспорт данных завершен.", ELogStatus.Error, "Экспорт Импорт 1С");
        }
        //выбор партнера
        private void btnPartnersGroups_Click(object sender, EventArgs e)
        {
            // Partner_v3.GetAll runs before the dialog opens.
            Partner_v3.GetAll();

            using (FDictionary fp = new FDictionary("", "", false))
            {
                fp.TypeData = 3;
                fp.TypeChange = 5;

                // Cancelling, or confirming with nothing selected, leaves the previous IDs and
                // text untouched.
                if (fp.ShowDialog() != DialogResult.OK)
                    return;
                if (fp.selectedItems == null || fp.selectedItems.Count == 0)
                    return;
                // IDs and names are joined from the same sequence, so their positions line up; for
                // example, items with IDs 12 and 40 give "12,40".
                PartnersID = string.Join(",", fp.selectedItems.Select(o => o.ID));
                tbPartnersGroups.Text = string.Join(",", fp.selectedItems.Select(o => o.DisplayName));
            }
        }
        //выбор объекта
        private void btnObjects_Click(object sender, EventArgs e)
        {
            // Object_v3.GetObjects runs before the dialog opens; the flow otherwise mirrors the
            // partner picker.
            Object_v3.GetObjects();

            using (FDictionary fp = new FDictionary("", "", false))
            {
                fp.TypeData = 4;
                fp.TypeChange = 5;

                if (fp.ShowDialog(this) != DialogResult.OK)
                    return;
                if (fp.selectedItems == null || fp.selectedItems.Count == 0)
                    return;
                ObjectsID = string.Join(",", fp.selectedItems.Select(o => o.ID));
                tbObjects.Text = string.Join(",", fp.selectedItems.Select(o => o.DisplayName));
            }
        }
        //выбор типа операции
        private void btnOperType_Click(object sender, EventArgs e)
        {
            using (FSelectOperType fp = new FSelectOperType(EFormMethod.emChildView))
            {
                // The current selection is handed to the dialog; only on OK do the name and the
                // value both get replaced.
                fp.CurrentSelect = OperType;
                if (fp.ShowDialog() != DialogResult.OK)
                    return;
                tbOperType.Text = fp.OperTypeName;
                OperType = fp.CurrentSelect;
            }
        }
        //загрузка формы
        private void fExport1CRenridex_Load(object sender, EventArgs e)
        {
            // Restore first, then default only the blank paths: a saved PathOut is kept, while an
            // empty PathIn becomes GetPath1CRenridex + "In\\".
            Deserializing();
            if (string.IsNullOrWhiteSpace(tbPathIn.Text))
                tbPathIn.Text = Paths.GetPath1CRenridex + "In\\";
            if (string.IsNullOrWhiteSpace(tbPathOut.Text))
                tbPathOut.Text = Paths.GetPath1CRenridex + "Out\\";
            if (string.IsNullOrWhiteSpace(tbPathNotFiscal.Text))
                tbPathNotFiscal.Text = Paths.GetPath1CRenridex + "NotFiscal\\";
        }
        //закрытие формы
        private void fExport1CRenridex_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves on every close, whether or not anything was run.
            Serializing();
        }
        //выбор папки входящих файлов
        private void btnPathIn_Click(object sender, EventArgs e)
        {
            // One folder dialog is shared by all three path buttons; Cancel keeps the existing
            // text. A chosen SelectedPath is stored as returned, without the trailing backslash
            // that the defaults carry.
            if (fbdOpenDirectory.ShowDialog() != DialogResult.OK)
                return;
            tbPathIn.Text = fbdOpenDirectory.SelectedPath;
        }
        //выбор папки выходящих файлов
        private void btnPathOut_Click(object sender, EventArgs e)
        {
            if (fbdOpenDirectory.ShowDialog() != DialogResult.OK)
                return;
            tbPathOut.Text = fbdOpenDirectory.SelectedPath;
        }
        //выбор папки нефискальных файлов
        private void btnPathNotFiscal_Click(object sender, EventArgs e)
        {
            if (fbdOpenDirectory.ShowDialog() != DialogResult.OK)
                return;
            tbPathNotFiscal.Text = fbdOpenDirectory.SelectedPath;
        }
        // запуск импорта
        private void btnStartImport_Click(object sender, EventArgs e)
        {
            // As with export, settings are saved before the check, so they persist even if the run
            // is refused.
            Serializing();

            // The combo is a DropDownList with no designer default, so -1 means the user never
            // picked a comparison mode.
            if (cbSettImport.SelectedIndex == -1)
            {
                AppLogs.MessageLog("Не выбраны поля для сравнения товара. Продолжение невозможно", ELogStatus.Error, true);
                return;
            }

            ApplicationLog.AddRecord("Запуск импорта данных", ELogStatus.Error, "Экспорт Импорт 1С");

            bool code = false;
            bool scanCode = false;
            bool both = false;

            // Exactly one flag is set, following the item order in the designer: index 0 sets
            // code, 1 sets scanCode and 2 sets both.
            if (cbSettImport.SelectedIndex == 0)
                code = true;
            if (cbSettImport.SelectedIndex == 1)
                scanCode = true;
            if (cbSettImport.SelectedIndex == 2)
                both = true;

            // Each click adds another subscription to the shared instance's event before the run.
            methods.ChangeRestSum += new Methods_1CBelarus.С1EventArgsHandler(OpData_ChangeRestSum);

            // The form itself is passed as the first argument; updateGood counts products that
            // were updated, separately from newly imported ones in countGood.
            methods.ImportData(this, tbPathIn.Text, out int countGood, out int updateGood, out int countOperation, out int countGroup, out int countPayment,
                code, scanCode, both, chbIsUpdateGood.Checked);

            // Same summary pattern as export, with an extra line for updated products; all-zero
            // counts produce an empty message.
            var sb = new System.Text.StringBuilder();
            if (countGood > 0)
            {
                sb.AppendLine($"Импортировано {countGood} товаров");
            }
            if (updateGood > 0)
            {
                sb.AppendLine($"Обновление {updateGood} товаров");
            }
            if (countGroup > 0)
            {
                sb.AppendLine($"Импортировано {countGroup} партнеров");
            }
            if (countPayment > 0)
            {
                sb.AppendLine($"Импортировано {countPayment} оплат");
            }
            if (countOperation > 0)
            {
                sb.AppendLine($"Импортировано {countOperation} операций");
            }

            AppLogs.MessageLog(sb.ToString(), ELogStatus.Error, true);

            ApplicationLog.AddRecord("Импорт данных завершен", ELogStatus.Error, "Экспорт Импорт 1С");
        }

        private void OpData_ChangeRestSum(object sender, ExportEventArgs e)
        {
            // Refresh forces an immediate repaint, so the text can appear while the click handler
            // that started the run is still executing.
            tsslInfo.Text = e.Text;
            Refresh();
        }

        private void chbIsUpdateGood_CheckedChanged(object sender, EventArgs e)
        {
            // The caption flips so it always describes the current state: checked reads as
            // updating product data and unchecked as not updating it, which matches the value
            // passed to ImportData.
            chbIsUpdateGood.Text = chbIsUpdateGood.Checked ? "Обновлять данные по товарам" : "Не обновлять данные по товарам";
        }
    }
}
