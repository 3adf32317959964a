using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.UI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : UI.Components.TeltaRexFormFront
    {
        /// <summary>Кнопки товаров открытой группы (opData.ActiveGoodGroup), как при её выборе</summary>
        private void CreateButtonsGoodMenu() => CreateButtonsGoodMenu(opData.ActiveGoodGroup, opData.IsFavouritesGroup);

        private void CreateButtonsGoodCommon() => CreateButtonsGoodCommon(opData.ActiveGoodGroup, opData.IsFavouritesGroup);

        /// <summary>Смена статуса заказа (кнопка «Статус»)</summary>
        private void OpenChangeStatus() => UpdateStatus(btnChangeStatus, EventArgs.Empty);

        /// <summary>
        /// Окно ожидания, пока форма загружается; закрывается, когда форма показана.
        /// </summary>
        private void ShowWaitForm(string message)
        {
            WaitPlease.ShowAsync(message);
            Shown += (s, e) => WaitPlease.Close();
        }
    }

    public partial class DeferReceipt
    {
        /// <summary>
        /// Загрузка отложенных чеков в DeferReceipt.All
        /// </summary>
        public static void LoadDeferReceipts()
        {
            All.Clear();
            try
            {
                if (CurrentSettings_v2.FrontMode != 1) return;

                foreach (var file in Directory.GetFiles(Paths.GetPathDeferReceipt))
                {
                    var deferReceipt = JsonConvert.DeserializeObject<DeferReceipt>(File.ReadAllText(file));
                    if (deferReceipt == null)
                        File.Delete(file); //Если чек пустой, он удаляется из папки.
                    else
                        All.Add(deferReceipt);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [LoadDeferReceipts]", ELogStatus.Error, false, true);
            }
        }
    }

    /// <summary>
    /// Вид окна кассы (настройка VisualStyleFront; номера - порядок списка настройки в Setting.cs)
    /// </summary>
    public enum EStyleFront
    {
        /// <summary>Стандартный</summary>
        BothColumns = 0,
        /// <summary>Без панели с товарами</summary>
        GoodsOnly = 1,
        /// <summary>Минимальный</summary>
        StaticGoods6 = 2,
        /// <summary>Минимальный без доп. кнопок</summary>
        StaticGoodsCustomer = 3,
        /// <summary>Стандартный с избранными товарами</summary>
        SimpleView = 4,
    }

    /// <summary>
    /// Вид окна кассы (настройка VisualStyleFront)
    /// </summary>
    public enum EScreenStyle
    {
        /// <summary>Стандартный с избранными товарами (кнопки избранного)</summary>
        Graph = 4,
    }

    /// <summary>
    /// Расширенные стили окна (CreateParams.ExStyle)
    /// </summary>
    public enum WindowStyles
    {
        WS_EX_COMPOSITED = 0x02000000,
    }

    /// <summary>
    /// Способ выбора цены маркированного товара (настройка MethodSelectPrice, Setting.cs)
    /// </summary>
    public enum EMethodSelectPrice
    {
        /// <summary>Цена всегда из МРЦ</summary>
        ESTMAXMRC = 2,
        /// <summary>Цена всегда из товара</summary>
        STMAXMRC = 3,
    }

    /// <summary>
    /// Статус заказа-игры (Order.Status в режиме AtGame); номера нигде не видны - следующие свободные после EOrderStatus
    /// </summary>
    public enum OrderStatus
    {
        /// <summary>Гость записан, услуга не начата</summary>
        Reserved = 28,
        /// <summary>К оплате</summary>
        InCash = 29,
        /// <summary>Услуга идёт</summary>
        Active = 30,
        /// <summary>Услуга идёт, оплачена заранее</summary>
        ActiveWithDocument = 31,
    }

    /// <summary>
    /// Права группы "Списание" (имена прав для Front.CheckAccessClient)
    /// </summary>
    public class GroupRightsWriteOff
    {
        /// <summary>Обнуление баланса сертификата</summary>
        public bool WriteOffCertificateBalance { get; set; }
    }

    /// <summary>
    /// Документы расчётов с покупателем (кредит, аванс, предоплата)
    /// </summary>
    public static class SettlementDocs
    {
        /// <summary>
        /// Покупатель именной: выбран и не клиент по умолчанию
        /// </summary>
        public static bool IsNamedPartner(Partner_v3 partner) => partner != null && partner.ID != 0 && !partner.IsDefaultClient;
    }

    /// <summary>
    /// Создание товара, не найденного по штрих-коду: наименование из предложенных, штрих-код
    /// </summary>
    public class FCreateGood : Form
    {
        /// <summary>
        /// Созданный товар
        /// </summary>
        public Good_v3 good;

        public FCreateGood(string[] names, string barcode, bool isMarked, string ntin)
        {
            Text = "Новый товар";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 120);

            ComboBox cbName = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDown };
            cbName.Items.AddRange(names);
            cbName.Text = names.FirstOrDefault() ?? string.Empty;
            Label lblBarcode = new Label { Text = barcode, Dock = DockStyle.Top, Height = 24 };
            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) =>
            {
                if (string.IsNullOrWhiteSpace(cbName.Text)) return;
                var newGood = new Good_v3 { DisplayName = cbName.Text.Trim(), Barcode = barcode };
                if (!newGood.Add()) return;
                good = newGood;
                DialogResult = DialogResult.OK;
            };
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(lblBarcode);
            Controls.Add(cbName);
            Controls.Add(flpButtons);
        }
    }

    /// <summary>
    /// Марка не прошла проверку: данные марки; OK - всё равно добавить товар
    /// </summary>
    public class FCheckMarkRR : Form
    {
        public FCheckMarkRR(Code code, string goodName, string description, bool isOffline)
        {
            Text = goodName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(480, 200);

            string descr = description;
            if (string.IsNullOrWhiteSpace(descr)) code?.IsCheck(ref descr, isOffline);
            Label lblInfo = new Label
            {
                Dock = DockStyle.Fill,
                Text = $"{goodName}\n{code?.CIS}\n{(code?.ExpireDate == null ? string.Empty : $"{code.ExpireDate:dd.MM.yyyy}")}\n{descr}",
            };
            Button btnOK = new Button { Text = "Добавить", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(lblInfo);
            Controls.Add(flpButtons);
        }
    }
}

namespace LormeVan.UI
{
    public partial class FCheckPrice
    {
        /// <summary>
        /// Введённое значение-текст (номер сертификата)
        /// </summary>
        public string NewValueSpecial => NewValue.ToString("0");

        /// <summary>
        /// Подтверждение цены: price - предлагаемая цена (МРЦ)
        /// </summary>
        public FCheckPrice(decimal price) : this(ETypeEnterValue.Price, true)
        {
            Text = "Цена";
            nudValue.DecimalPlaces = 2;
            nudValue.Value = Math.Max(nudValue.Minimum, Math.Min(nudValue.Maximum, price));
        }
    }
}

namespace LormeVan.Modules.FrontOffice
{
    /// <summary>
    /// Расчёты с покупателем: выбор способа расчёта чека (OperationData.SettlementMode)
    /// </summary>
    public class FSettlement : Form
    {
        /// <summary>
        /// Способы расчёта кроме полного
        /// </summary>
        public static List<ESettlementMode> AvailableModes() => Enum.GetValues(typeof(ESettlementMode)).Cast<ESettlementMode>().Where(m => m != ESettlementMode.FullPayment).ToList();

        public FSettlement(OperationData opData)
        {
            Text = "Расчёты с покупателем";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 120);

            FlowLayoutPanel flpModes = new FlowLayoutPanel { Dock = DockStyle.Fill };
            foreach (var mode in AvailableModes())
            {
                Button btnMode = new Button { Text = mode.ToString(), AutoSize = true, Tag = mode };
                btnMode.Click += (s, e) =>
                {
                    opData.SettlementMode = (ESettlementMode)((Control)s).Tag;
                    DialogResult = DialogResult.OK;
                };
                flpModes.Controls.Add(btnMode);
            }
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            CancelButton = btnCancel;
            Controls.Add(flpModes);
            Controls.Add(btnCancel);
        }
    }
}

namespace LormeVan.UI.Components
{
    public partial class TeltaRexNumPad
    {
        /// <summary>
        /// Высота панели цифровых кнопок: ряды её кнопок, как flpNumPad переносит их по ширине блока (кнопки строятся при
        /// загрузке блока, фронт спрашивает высоту и раньше)
        /// </summary>
        public int HeightPanel
        {
            get
            {
                if (flpNumPad.Controls.Count == 0)
                    LoadDesign();
                int x = 0, height = 0, rowHeight = 0;
                foreach (Control key in flpNumPad.Controls)
                {
                    if (x > 0 && x + key.Width > Width)
                    {
                        height += rowHeight;
                        x = rowHeight = 0;
                    }
                    x += key.Width;
                    rowHeight = Math.Max(rowHeight, key.Height);
                }
                return height + rowHeight;
            }
        }
    }

    /// <summary>
    /// Кнопка крана разливного товара на фронте; Tag - кран (BeerTap)
    /// </summary>
    public class TeltaRexBeerTap : UserControl
    {
        /// <summary>
        /// Нажатие на кран
        /// </summary>
        public event EventHandler ClickSpecial;

        public TeltaRexBeerTap(BeerTap beerTap, bool isFront)
        {
            Tag = beerTap;
            var btn = new ButtonNotFocus
            {
                Dock = DockStyle.Fill,
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.Goldenrod,
                ForeColor = Color.White,
                Text = $"{beerTap.DisplayName}\n{beerTap.GoodName}",
                Cursor = Cursors.Hand,
            };
            btn.Click += (s, e) => ClickSpecial?.Invoke(this, e);
            Controls.Add(btn);
        }

        /// <summary>
        /// Показать или скрыть кран
        /// </summary>
        public void ChangeVisibleButtons() => Visible = !Visible;
    }
}

namespace LormeVan.TeltaRex
{
    public partial class FSelectButton
    {
        /// <summary>
        /// Выбранный кран (startType 18)
        /// </summary>
        public BeerTap selectedBeerTap;

        /// <summary>
        /// Выбор крана с товаром goodID (startType 18)
        /// </summary>
        public FSelectButton(int startType, int goodID) : this(new BindingSource(), startType)
        {
            flpTop.Visible = false;
            tlpMain.RowStyles[1].Height = 0;
            lblCaption.Text = "Выберите кран";
            flpMain.SuspendLayout();
            foreach (var beerTap in TeltaRexData.BeerTaps.Where(b => b.EStatus == EDictionaryStatus.Available && b.GoodID == goodID && !string.IsNullOrWhiteSpace(b.Mark)))
            {
                AddChoiceButton(beerTap, beerTap.DisplayName, () => selectedBeerTap = beerTap);
            }
            flpMain.ResumeLayout();
        }

        /// <summary>
        /// Кнопка выбора: нажатая запоминает выбор (select) и закрывает окно с OK
        /// </summary>
        private void AddChoiceButton(object tag, string text, System.Action select)
        {
            var btn = new LormeVan.UI.Components.ButtonNotFocus
            {
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.YellowGreen,
                ForeColor = Color.White,
                Margin = new Padding(0),
                Width = 110,
                Height = CurrentSettings_v2.GoodButtonHeight,
                Tag = tag,
                Text = text,
                Cursor = Cursors.Hand,
            };
            btn.Click += (s, e) =>
            {
                select();
                DialogResult = DialogResult.OK;
            };
            flpMain.Controls.Add(btn);
        }
    }
}
