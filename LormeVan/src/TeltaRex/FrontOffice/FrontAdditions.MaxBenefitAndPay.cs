using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Режим окна справочника (FDictionary.TypeChange)
    /// </summary>
    public enum ETypeChange
    {
        /// <summary>Выбор товаров в чек: FDictionary возвращает выбранные строки (bsSelect, selectedItems)</summary>
        Приход = 5,
        /// <summary>Выбор значения фильтра отчёта (FReportFilters): как EChangeCodeType.Disabled окна отчёта</summary>
        ComboBox = EChangeCodeType.Disabled,
    }

    /// <summary>
    /// Режимы фронта кассы (значения CurrentSettings_v2.FrontMode)
    /// </summary>
    public static class TeltaRexEFrontMode
    {
        public const int FoodStore = (int)CurrentSettings_v2.EFrontMode.FoodStore;
        public const int FastfoodStore = (int)CurrentSettings_v2.EFrontMode.FastfoodStore;
    }

    /// <summary>
    /// Тип печати принтера (PrinterDevice.PrintType: 1 - чековый, 2 - термо, 3 - фискальный регистратор)
    /// </summary>
    public enum ReceiptType
    {
        /// <summary>Виртуальный принтер: товарный чек печатается на нём, а не на всех фискальных</summary>
        Virtual = 4,
    }

    /// <summary>
    /// Тип печати отчёта (PrinterDevice.PrintType)
    /// </summary>
    public enum EReportPrintType
    {
        /// <summary>Отчёт выводится на экран оператора: Z-отчёт на такое устройство не отправляется</summary>
        PrintOperScreen = 5,
    }

    public partial class DeferReceipt
    {
        /// <summary>
        /// Сотрудник чека (исполнитель услуг)
        /// </summary>
        public int EmployeeID { get; set; }

        /// <summary>
        /// Закрыть текущий отложенный чек при очистке операции. None - чек проведён или отменён
        /// (docNumber - номер проведённого документа): его файл удаляется и он уходит из списка;
        /// Root - список товаров очищен: чек уходит из списка, его файл переносится в папку Backup
        /// отложенных чеков; Сбор - чек остаётся в отложенных. Следующий чек начинается новой записью.
        /// </summary>
        public static void MoveDeferReceipt(string docNumber, EDeferReceiptPath defereReceiptPath)
        {
            if (Current != null && defereReceiptPath != EDeferReceiptPath.Сбор)
            {
                string name = $"Receipt{Current.DateTimeReceipt.ToString("ddMMyyyyHHmmss")}.json";
                string path = Paths.GetPathDeferReceipt + name;
                if (File.Exists(path))
                {
                    if (defereReceiptPath == EDeferReceiptPath.Root) File.Move(path, Settings.CurrentSettings.GetPathBackupDeferReceipt + name);
                    else File.Delete(path);
                }
                All.Remove(Current);
            }
            Current = null;
        }
    }

    /// <summary>
    /// Правило льготы MAX: скидка на группу товаров в часы действия (окно FMaxBenefit)
    /// </summary>
    public class MaxBenefitRule
    {
        public int GroupID { get; set; }
        public decimal Percent { get; set; }
        public TimeSpan From { get; set; }
        public TimeSpan To { get; set; } = new TimeSpan(23, 59, 59);

        public bool IsOpen(DateTime now) => now.TimeOfDay >= From && now.TimeOfDay <= To;
    }

    /// <summary>
    /// Правила льгот MAX (окно FMaxBenefit), общая настройка MaxBenefitRules (JSON)
    /// </summary>
    public class MaxBenefitSettings
    {
        public List<MaxBenefitRule> Rules { get; set; } = new List<MaxBenefitRule>();

        /// <summary>Правила из загруженных настроек; readFromDB - настройки перечитываются из базы</summary>
        public static MaxBenefitSettings Load(bool readFromDB)
        {
            if (readFromDB) Configuration_v2.GetAll();
            string json = Configuration_v2.Get(nameof(MaxBenefitRule) + "s", 0);
            return json == "NotConf" ? new MaxBenefitSettings() : Newtonsoft.Json.JsonConvert.DeserializeObject<MaxBenefitSettings>(json);
        }

        public void Save() => Configuration_v2.AddUpdate(nameof(MaxBenefitRule) + "s", Newtonsoft.Json.JsonConvert.SerializeObject(this));

        /// <summary>Есть правило льготы, действующее сейчас для групп корзины</summary>
        public bool HasOpenRule(DateTime now, List<int> groupIds) => Rules.Any(r => groupIds.Contains(r.GroupID) && r.IsOpen(now));

        /// <summary>Процент скидки льготы для группы товара (наибольший из действующих правил)</summary>
        public decimal MatchPercent(DateTime now, MaxBenefitFlags flags, int groupID) =>
            Rules.Where(r => r.GroupID == groupID && r.IsOpen(now)).Select(r => r.Percent).DefaultIfEmpty(decimal.Zero).Max();
    }
}

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Ввод (сканирование) кода маркировки товара: OK записывает марку в item.Mark
    /// </summary>
    public class FMarks : Form
    {
        private readonly TextBox tbMark = new TextBox { Dock = DockStyle.Top };
        private readonly Item item;

        /// <summary>Введённый код (ЭДО: код для строки исходящего документа).</summary>
        public ItemMark itemMark;

        public FMarks(Good_v3 good) : this(null, new Item { Good = good })
        {
        }

        public FMarks(BindingSource bsCurrentOperation, Item item)
        {
            this.item = item;
            Text = "Код маркировки: " + item.Good?.DisplayName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 90);

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(flpButtons);
            Controls.Add(new Label { Text = "Отсканируйте код маркировки", Dock = DockStyle.Top });
            Controls.Add(tbMark);
            tbMark.BringToFront();
            Shown += (s, e) => tbMark.Focus();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && !string.IsNullOrWhiteSpace(tbMark.Text))
                item.Mark = itemMark = new ItemMark(tbMark.Text.Trim()) { GoodID = item.Good.ID };
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// Документы продаж объекта на фронте: за сегодня или с номером чека filter; выбор документа
    /// </summary>
    public class FDocumentsBig : Form
    {
        private readonly DataGridView dgvDocuments = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        public BusinesLogic.Document selectedDocument;

        public FDocumentsBig(int objectID, string filter)
        {
            Text = "Документы";
            StartPosition = FormStartPosition.CenterParent;
            Width = 900;
            Height = 550;
            int.TryParse(filter, out int receiptNumber);
            BusinesLogic.Document.GetSimpleDocuments(out List<BusinesLogic.Document> documents, ECodeOperationType.Sale, objectID, DateTime.Now, receiptNumber);
            dgvDocuments.DataSource = documents;
            dgvDocuments.CellDoubleClick += (s, e) => SelectDocument();

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) => SelectDocument();
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            CancelButton = btnCancel;
            Controls.Add(dgvDocuments);
            Controls.Add(flpButtons);
        }

        private void SelectDocument()
        {
            if (!(dgvDocuments.CurrentRow?.DataBoundItem is BusinesLogic.Document document))
                return;
            selectedDocument = document;
            DialogResult = DialogResult.OK;
        }
    }
}

namespace LormeVan.Modules.FrontOffice
{
    /// <summary>
    /// Окно оплаты чека на кассе: суммы по видам оплаты (opData.Payments). Вид оплаты payType
    /// заполняется суммой чека; на OK пустые оплаты убираются и считается сдача.
    /// </summary>
    public class FPay_v2 : LormeVan.UI.FPay
    {
        private readonly OperationData opData;

        /// <summary>Принтер для печати чека (null - принтеры по умолчанию)</summary>
        public LormeVan.DeviceManager.Models.Devices_v3.PrinterDevice selectedDevicePrint;

        /// <summary>Внесение/списание бонусов: сумма вводится в оплату бонусами</summary>
        public FPay_v2(OperationData opData) : this(opData, (int)ECodeTypePay.Bonus, true) { }

        public FPay_v2(OperationData opData, int payType, bool notFiscalPrint) : base(FillPayments(opData, payType))
        {
            this.opData = opData;
            TotalSum = opData.TotalSum;
            chbPrintFP.Checked = !notFiscalPrint;
        }

        private static OperationData FillPayments(OperationData opData, int payType)
        {
            opData.Payments.Clear();
            foreach (PaymentsTypes type in PaymentsTypes.AllTypes)
                opData.Payments.Add(new Payment_v2(type.ID) { Name = type.Name, PaySum = type.ID == payType ? opData.TotalSum : decimal.Zero });
            // payType 0 (refund, several payments) fills no type: the cashier types the sums
            if (payType != (int)ECodeTypePay.NotDefined && !opData.Payments.Any(p => p.PayType == payType))
                opData.Payments.Add(new Payment_v2(payType) { PaySum = opData.TotalSum });
            return opData;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && opData.Payments.Sum(p => p.PaySum) < opData.TotalSum)
            {
                // Less than the receipt's total is not a payment: the window stays open
                LormeVan.UI.MessageFront.Show(string.Format("Внесено {0:0.00} из {1:0.00}. Недостаточно средств для оплаты чека.", opData.Payments.Sum(p => p.PaySum), opData.TotalSum));
                DialogResult = DialogResult.None;
                e.Cancel = true;
            }
            else if (DialogResult == DialogResult.OK)
            {
                opData.Payments.RemoveAll(p => p.PaySum == decimal.Zero);
                opData.Rest(Math.Max(decimal.Zero, opData.Payments.Sum(p => p.PaySum) - opData.TotalSum));
                // The cash handed over covers the receipt less the change (SumDefault is what the sale records)
                foreach (Payment_v2 cash in opData.Payments.Where(p => p.PayType == (int)ECodeTypePay.Cash))
                    cash.SumDefault = cash.PaySum - opData.RestSum;
                opData.IsPrintFP = chbPrintFP.Checked;
            }
            base.OnFormClosing(e);
        }
    }
}
