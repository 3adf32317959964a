using System;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.TeltaRex.FrontOffice;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class DeferReceipt
    {
        /// <summary>
        /// Отложенные чеки кассы
        /// </summary>
        public static List<DeferReceipt> All { get; } = new List<DeferReceipt>();

        /// <summary>
        /// Отложенный чек, открытый на кассе
        /// </summary>
        public static DeferReceipt Current { get; set; }

        /// <summary>
        /// Есть отложенные чеки
        /// </summary>
        public static bool HasDeferReceipts() => All.Count > 0;

        /// <summary>
        /// Сохранить текущий чек в отложенные (файл и список All)
        /// </summary>
        public static void SetDeferReceipt(OperationData opData, BindingSource bsCurrentOperation)
        {
            if (CurrentSettings_v2.FrontMode != 1) return;
            if (Current == null) Current = new DeferReceipt();
            // A receipt brought back from the list is a copy read from its JSON: the list's one of that GUID is saved.
            Current = All.FirstOrDefault(d => d.GUID == Current.GUID) ?? Current;

            decimal totalSaleSum = bsCurrentOperation.Cast<Operation>().Sum(o => o.Quantity * o.PriceOut);
            Current.SetDeferReceipt(opData, new BindingSource { DataSource = Current.GetDataTable() }, bsCurrentOperation, totalSaleSum, null);

            if (Current.receiptDetails != null && Current.receiptDetails.Count > 0)
            {
                if (!All.Contains(Current)) All.Add(Current);
            }
            else
                All.Remove(Current);
        }
    }

    /// <summary>
    /// Тексты формы по токенам локализации
    /// </summary>
    public static class lb
    {
        /// <summary>
        /// Текст токена; если перевода нет - сам токен
        /// </summary>
        public static string Token(string token) => Translate_v2.Get(token);
    }

    public partial class FShopStatic
    {
        /// <summary>
        /// Недоступные сервисы через запятую (подпись и подсказка проверки сервисов)
        /// </summary>
        private string GetServices() =>
            string.Join(", ", GlobalCommon.CheckServices.Where(s => !s.IsStatus).Select(s => s.Name));
    }

    /// <summary>
    /// Список проверяемых сервисов и их состояние (GlobalCommon.CheckServices)
    /// </summary>
    public class FCheckServices : Form
    {
        public FCheckServices()
        {
            Text = "Сервисы";
            StartPosition = FormStartPosition.CenterParent;
            Width = 640;
            Height = 320;
            var dgv = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                DataSource = GlobalCommon.CheckServices
                    .Select(s => new { s.Name, s.Host, Status = s.IsStatus, s.Response }).ToList(),
            };
            Controls.Add(dgv);
        }
    }

    /// <summary>
    /// Stand-in for the notification server of the front (registration of the PC, new
    /// notifications and print jobs). No server here: nothing is registered, and every poll
    /// answers with an empty body, which the front skips.
    /// </summary>
    public static class NotificationsService
    {
        public static void RegistrationPC() { }

        public static System.Threading.Tasks.Task<string> GetNotifications() => System.Threading.Tasks.Task.FromResult(string.Empty);

        public static System.Threading.Tasks.Task<string> GetDataPrint() => System.Threading.Tasks.Task.FromResult(string.Empty);
    }

    /// <summary>
    /// Всплывающее уведомление о новом сообщении (стол)
    /// </summary>
    public class TeltaRexNotification : Form
    {
        private readonly Label lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public TeltaRexNotification()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Width = 320;
            Height = 120;
            Controls.Add(lblMessage);
        }

        public void ShowNotification(NotificationModel message)
        {
            Text = "Уведомление";
            lblMessage.Text = message.Table;
            Show();
        }
    }

    /// <summary>
    /// Тип нового заказа (FShopStatic.NewOrder(deliveryType)): 0 - за столом, 1 - доставка
    /// </summary>
    public static class EOrder
    {
        /// <summary>самовывоз: покупатель по умолчанию, без формы доставки (AddOrderOnDelivery)</summary>
        public const int БезДоставки = 2;
    }

    /// <summary>
    /// Режим окна выбора FSelectButton (занятые столы, кнопки)
    /// </summary>
    public enum EBlockingTable
    {
        /// <summary>показать (список отложенных чеков)</summary>
        Show,
        /// <summary>кнопка выполняет действие (список уведомлений)</summary>
        КнопкаПоДействию,
        /// <summary>выбор стола без блокировки по расписанию закрытия</summary>
        OffByCloseScheduler,
    }
}

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Ввод номера для возврата (номер чека продажи или номер транзакции RRN/URN)
    /// </summary>
    public class FRefundClient : Form
    {
        private readonly TextBox tbNumber = new TextBox { Dock = DockStyle.Top };

        /// <summary>
        /// Введённый номер (0 - номер не введён)
        /// </summary>
        public long ReceiptNumberRefund { get; private set; }

        /// <summary>
        /// Чек возврата с номером чека продажи
        /// </summary>
        public ReceiptRefund receiptRefund;

        public FRefundClient(OperationData opData) : this(Lang.Возврат)
        {
            receiptRefund = opData.ReceiptRefund ?? new ReceiptRefund();
        }

        public FRefundClient(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Width = 360;
            Height = 140;
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Left };
            var btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var pButtons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            pButtons.Controls.Add(btnOK);
            pButtons.Controls.Add(btnCancel);
            Controls.Add(pButtons);
            Controls.Add(new Label { Text = caption, Dock = DockStyle.Top });
            Controls.Add(tbNumber);
            tbNumber.BringToFront();
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                long.TryParse(tbNumber.Text.Trim(), out long number);
                ReceiptNumberRefund = number;
                if (receiptRefund != null) receiptRefund.Number = tbNumber.Text.Trim();
            }
            base.OnFormClosing(e);
        }
    }
}

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Быстрый поиск товара на фронте (настройка FastSearchGoodFront)
    /// </summary>
    public enum EFastSearchFront
    {
        /// <summary>список совпадений в любом месте названия</summary>
        WithList = 2,
        /// <summary>список совпадений с начала названия</summary>
        WithListLimit = 4,
    }

    public partial class FShopStatic
    {
        /// <summary>
        /// Текст поиска - штрих-код товара: товар добавляется в чек, поиск по названию не нужен
        /// </summary>
        private async System.Threading.Tasks.Task<bool> SearchByBarcodeAsync(object sender)
        {
            string barcode = tbSearch.Text.Trim();
            if (string.IsNullOrEmpty(barcode) || !TeltaRexData.Barcodes.Any(b => b.Barcode == barcode))
                return false;
            await SearchGood_v2(barcode);
            tbSearch.Clear();
            return true;
        }
    }

    /// <summary>
    /// Плитка заказа в списке заказов фронта (Tag - заказ)
    /// </summary>
    public class TeltaRexOrder : UserControl
    {
        public event EventHandler ClickSpecial;
        public event EventHandler ClickLeftAction;
        public event EventHandler ClickAction1;
        public event EventHandler ClickAction2;
        public event EventHandler ClickAction3;
        public event EventHandler ClickAction4;

        public TeltaRexOrder(Order order, OperationData opData)
        {
            Tag = order;
            Width = 220;
            Height = 110;
            Margin = new Padding(2);
            BackColor = Color.DimGray;
            ForeColor = Color.White;
            string number = order.SecondNumber != 0 ? order.SecondNumber.ToString() : order.DocNumber.ToString();
            var lblOrder = new Label
            {
                Dock = DockStyle.Fill,
                Text = $"{number}  {order.TableSpecialName}\n{order.StatusName}\n{order.Address}",
                Cursor = Cursors.Hand,
            };
            lblOrder.Click += (sender, e) => ClickSpecial?.Invoke(this, e);
            var pActions = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
            pActions.Controls.Add(ActionButton("⇄", (sender, e) => ClickLeftAction?.Invoke(this, e)));
            pActions.Controls.Add(ActionButton("✎", (sender, e) => ClickAction1?.Invoke(this, e)));
            pActions.Controls.Add(ActionButton("👤", (sender, e) => ClickAction2?.Invoke(this, e)));
            pActions.Controls.Add(ActionButton("📝", (sender, e) => ClickAction3?.Invoke(this, e)));
            pActions.Controls.Add(ActionButton("🍳", (sender, e) => ClickAction4?.Invoke(this, e)));
            Controls.Add(lblOrder);
            Controls.Add(pActions);
        }

        private static Button ActionButton(string text, EventHandler click)
        {
            var btn = new Button { Text = text, Width = 40, Height = 26, FlatStyle = FlatStyle.Flat, Margin = new Padding(1) };
            btn.Click += click;
            return btn;
        }
    }
}

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Горячие клавиши операций фронта (таблица HotKeys, HotKeysManager.xml)
    /// </summary>
    public static class HotKeysManager
    {
        public class HotKeyItem
        {
            public int ID { get; set; }
            public string Action { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Операция, назначенная на сочетание клавиш value; null - не назначена
        /// </summary>
        public static HotKeyItem FindByValue(string value)
        {
            DataTable hotKeys = CurrentSettings_v2.dsGlobalData?.Tables["HotKeys"];
            DataRow row = hotKeys?.AsEnumerable().FirstOrDefault(r => string.Equals(r["Value"]?.ToString(), value));
            return row == null ? null : new HotKeyItem { ID = row.Field<int>("ID"), Action = row["Action"].ToString(), Value = value };
        }
    }

    /// <summary>
    /// Горячие клавиши товаров
    /// </summary>
    public static class GoodHotKeyHelper
    {
        /// <summary>
        /// Товар с горячей клавишей hotKey. Горячие клавиши товаров нигде не хранятся (ни в
        /// справочнике товаров, ни в HotKeysManager.xml), поэтому товар не находится.
        /// </summary>
        public static Good_v3 FindGoodByHotKey(string hotKey) => null;
    }

    /// <summary>
    /// Выбор действия со статусом заказа: New - открыть (записать) заказ, Done - разделить заказ
    /// </summary>
    public class FChangeStatus : Form
    {
        public EOrderStatus eOrderStatus;

        public FChangeStatus(OperationData opData)
        {
            Text = opData.Order == null ? "Заказ" : $"Заказ {opData.Order.DocNumber}";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Width = 320;
            Height = 200;
            var flp = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            flp.Controls.Add(StatusButton("Открыть заказ", EOrderStatus.New));
            flp.Controls.Add(StatusButton("Разделить заказ", EOrderStatus.Done));
            flp.Controls.Add(new Button { Text = "Отмена", Width = 280, Height = 40, DialogResult = DialogResult.Cancel });
            Controls.Add(flp);
        }

        private Button StatusButton(string text, EOrderStatus status)
        {
            var btn = new Button { Text = text, Width = 280, Height = 40 };
            btn.Click += (sender, e) =>
            {
                eOrderStatus = status;
                DialogResult = DialogResult.OK;
            };
            return btn;
        }
    }

}

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FReports
    {
        /// <summary>
        /// Отчёты кассы по заказам (без отбора по партнёру)
        /// </summary>
        public FReports(OperationData opData) : this(0)
        {
        }
    }
}

namespace LormeVan.TeltaRex
{
    public partial class FSelectButton
    {
        /// <summary>
        /// Выбор относится ко всему чеку (консультант на чек, а не на строку)
        /// </summary>
        public bool isSelected;

        /// <summary>
        /// Отмеченные позиции заказа (выбор готовых блюд)
        /// </summary>
        public List<OrderDetails> orderDetails;

        private EBlockingTable blockingTable;

        /// <summary>
        /// Выбор консультанта (startType 1) из справочника пользователей
        /// </summary>
        public FSelectButton(int startType) : this(new BindingSource { DataSource = User_v2.GetUsers() }, startType)
        {
        }

        /// <summary>
        /// Отложенные чеки (startType 2): список DeferReceipt переводится в строки с JSON чека
        /// </summary>
        public FSelectButton(BindingSource bsData, int startType, EBlockingTable blockingTable, string caption)
            : this(ToDeferReceiptRows(bsData), startType, true, caption)
        {
            this.blockingTable = blockingTable;
        }

        /// <summary>
        /// Уведомления: кнопка на каждое; нажатая убирает уведомление из списка
        /// </summary>
        public FSelectButton(List<object> messages, int startType, EBlockingTable blockingTable, string caption)
            : this(new BindingSource(), startType, true, caption)
        {
            this.blockingTable = blockingTable;
            lblCaption.Text = string.IsNullOrWhiteSpace(caption) ? "Уведомления" : caption;
            flpTop.Visible = false;
            tlpMain.RowStyles[1].Height = 0;
            foreach (object message in messages.ToList())
            {
                var btn = new UI.Components.ButtonNotFocus
                {
                    FlatStyle = FlatStyle.Flat,
                    BackColor = Color.DarkOrange,
                    ForeColor = Color.White,
                    Margin = new Padding(0),
                    Width = 110 * 3,
                    Height = 56,
                    Tag = message,
                    Text = (message as NotificationModel)?.Table ?? message.ToString(),
                    Cursor = Cursors.Hand,
                };
                btn.Click += (sender, e) =>
                {
                    messages.Remove(((Control)sender).Tag);
                    ((Control)sender).Dispose();
                };
                flpMain.Controls.Add(btn);
            }
        }

        /// <summary>
        /// Готовые блюда заказа: отмеченные позиции возвращаются в orderDetails по кнопке действия
        /// </summary>
        public FSelectButton(TeltaRexBindingList<OrderDetails> list) : this(new BindingSource(), 4)
        {
            lblCaption.Text = "Выберите позиции";
            flpTop.Visible = false;
            tlpMain.RowStyles[1].Height = 0;
            foreach (OrderDetails od in list)
            {
                var chb = new CheckBox
                {
                    Appearance = Appearance.Button,
                    FlatStyle = FlatStyle.Flat,
                    BackColor = Color.DarkGray,
                    ForeColor = Color.White,
                    Margin = new Padding(0),
                    Width = 110 * 3,
                    Height = CurrentSettings_v2.GoodButtonHeight,
                    Tag = od,
                    Text = od.DisplayName ?? "",
                    Cursor = Cursors.Hand,
                };
                chb.FlatAppearance.CheckedBackColor = Color.YellowGreen;
                flpMain.Controls.Add(chb);
            }
            btnMultiAction.Enabled = true;
            btnMultiAction.BackColor = Color.Silver;
            btnMultiAction.Text = "Выбрать";
            btnMultiAction.Click += (sender, e) =>
                orderDetails = flpMain.Controls.OfType<CheckBox>().Where(c => c.Checked).Select(c => (OrderDetails)c.Tag).ToList();
        }

        private static BindingSource ToDeferReceiptRows(BindingSource bsData)
        {
            if (!(bsData.DataSource is IEnumerable<DeferReceipt> receipts)) return bsData;
            DataTable dt = new DeferReceipt().GetDataTable();
            foreach (DeferReceipt d in receipts)
            {
                decimal total = d.receiptDetails?.Sum(rd => rd.Quantity * rd.PriceOut) ?? 0;
                dt.Rows.Add(d.GUID, d.DateTimeReceipt, d.UserID, d.ObjectID, d.PartnerID,
                    $"Сумма:{total} [{d.HelpNote}]", JsonConvert.SerializeObject(d), string.Empty);
            }
            return new BindingSource { DataSource = dt };
        }
    }
}

namespace LormeVan.Modules.FrontOffice.Models
{
    /// <summary>
    /// Диалоги кассы самообслуживания (SelfServiceBase)
    /// </summary>
    public interface IUiService
    {
        void ShowOk(string text);

        bool ShowYesNo(string text, string yesText, string noText);

        DialogResult ShowDialog(Form form);
    }
}

namespace LormeVan.Modules.FrontOffice
{
    /// <summary>
    /// Касса самообслуживания: сообщение о марке (заголовок и две колонки) или ввод
    /// (сканирование) марки - code
    /// </summary>
    public class FRequiredMarkMessage : Form
    {
        private readonly TextBox tbCode = new TextBox { Dock = DockStyle.Top };

        /// <summary>
        /// Отсканированная марка
        /// </summary>
        public string code = string.Empty;

        public FRequiredMarkMessage() : this("Отсканируйте марку товара", string.Empty, string.Empty)
        {
            Controls.Add(tbCode);
            tbCode.BringToFront();
        }

        public FRequiredMarkMessage(string header, string infoLeft, string infoRight)
        {
            Text = header;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Width = 560;
            Height = 240;
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Left };
            var btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var pButtons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            pButtons.Controls.Add(btnOK);
            pButtons.Controls.Add(btnCancel);
            Controls.Add(new Label { Text = $"{infoLeft}    {infoRight}", Dock = DockStyle.Fill });
            Controls.Add(pButtons);
            Controls.Add(new Label { Text = header, Dock = DockStyle.Top, Height = 40 });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK) code = tbCode.Text.Trim();
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// Ввод (сканирование) марки на вертикальном экране кассы самообслуживания
    /// </summary>
    public class FRequiredMarkMessage_Vertical : FRequiredMarkMessage
    {
        public FRequiredMarkMessage_Vertical()
        {
            Width = 420;
            Height = 320;
        }
    }
}
