/*
 * Handles order selection, a background poll for dishes ready for issue, and the layout of the
 * front screen. LoadDesign reads settings and sizes the numpad, the group and goods panels and the
 * grid fonts, branches on the front mode, then calls the other design loaders and builds the
 * payment context menu. When the orders binding source moves, BsOrders_PositionChanged sets
 * opData.Order and calls GetCurrentOrder, which refills bsCurrentOperation from the order's
 * positions. The poll runs on a thread-pool thread and reaches btnOrderDone and dgvOrders only
 * through Invoke, until the form is disposed or isStopTask is set.
 */
using FastReport;
using FastReport.Utils;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.Resources;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        /// <summary>
        /// async void lets a caller start the ready-dish poll without awaiting it. The poll catches
        /// its own exceptions, so none reach this method.
        /// </summary>
        private async void AsyncVoidChangeStatusOrderDetails()
        {
            await AsyncGetChangeStatusOrderDetails();
        }

        public async Task AsyncGetChangeStatusOrderDetails()
        {
            // Task.Run moves the blocking loop, with its Thread.Sleep, off the UI thread. The
            // returned task completes only when the loop exits.
            await Task.Run(() => { AsyncChangeStatusOrderDetails(); });
        }

        /// <summary>
        /// Контрольный метод для отображения кнопки готовности заказа
        /// </summary>
        private void AsyncChangeStatusOrderDetails()
        {
            try
            {
                // A zero interval turns polling off completely. The order-done button then keeps
                // whatever visibility it already has.
                if (CurrentSettings_v2.TimeQueryOrderDone == 0)
                {
                    return;
                }

                // The exit conditions are checked once per pass. After isStopTask is set, the loop
                // can still run for up to one full sleep interval before it stops.
                while (!IsDisposed && !isStopTask)
                {
                    int countOrderDone = 0;
                    // The orders grid source is copied on the UI thread (here, before the grid has a
                    // handle) and the copy is walked here; every pass walks all orders and counts
                    // ready dishes across them, not ready orders.
                    Order[] orders = null;
                    // ToArray takes a snapshot, so rows added or removed in the grid during the
                    // walk cannot break the enumeration. If the data source is not an IBindingList
                    // of Order, the exception lands in the outer catch and polling stops.
                    Action copyOrders = () => { orders = ((IBindingList)dgvOrders.DataSource).Cast<Order>().ToArray(); };
                    if (dgvOrders.InvokeRequired) dgvOrders.Invoke(copyOrders); else copyOrders();
                    foreach (Order ordCur in orders)
                    {
                        if (ordCur.CookDetails == null)
                        {
                            continue;
                        }

                        foreach (OrderDetails ordDet in ordCur.CookDetails)
                        {
                            // Each dish's status is refreshed on this background thread before
                            // IsDishReadyForIssue inspects it.
                            ordDet.GetStatus();
                            if (IsDishReadyForIssue(ordDet))
                            {
                                countOrderDone++;
                            }
                        }
                    }
                    // The button is updated only when InvokeRequired is true. That is the case on
                    // this pool thread once the button's handle exists. Invoke blocks until the UI
                    // thread applies the change. For example, orders with 1 and 2 ready dishes
                    // give countOrderDone = 3 and the button is shown; a total of 0 hides it.
                    if (btnOrderDone.InvokeRequired)
                    {
                        btnOrderDone.Invoke(new Action(() => { btnOrderDone.Visible = countOrderDone > 0; }));
                    }
                    // The setting is in seconds: a value of 5 sleeps 5000 ms between passes.
                    Thread.Sleep(CurrentSettings_v2.TimeQueryOrderDone * 1000);
                }

            }
            catch (Exception exception)
            {
                // The catch sits outside the loop, so one failure is logged and polling ends for
                // the life of the form.
                AppLogs.MessageLog(exception);
            }
        }


        /// <summary>
        /// Runs on the UI thread. The rest of the handler resumes only after CheckFastPrint
        /// finishes, so the order switch always follows the fast-print check.
        /// </summary>
        private async void BsOrders_PositionChanged(object sender, EventArgs e)
        {
            await CheckFastPrint();
            // With no current row, for example an empty order list, the handler clears the loaded
            // order and its operations. CheckRow(null, false) then runs and the status button is
            // recoloured for no order.
            if (bsOrders.Current == null)
            {
                opData.Order = null;
                bsCurrentOperation.Clear();
                CheckRow(null, false);
                ChangeColorOrderStatusButton(opData.Order);
                return;
            }


            Order curOrder = bsOrders.Current as Order;
            // Selecting the order that is already loaded is a no-op, so its positions are not
            // cleared and re-added.
            if (opData.Order != null && curOrder == opData.Order)
            {
                return;
            }

            // The note is copied first, so it is set on both the branch below and the full load.
            opData.Note = curOrder.Note;
            // When GetOrder returns false, the order becomes current with its partner and status
            // colour but an empty operations list. No ChangeStatus handler is attached on this
            // branch.
            if (curOrder.GetOrder() == false)
            {
                LoadPartner(curOrder.Partner);
                opData.Order = curOrder;
                ChangeColorOrderStatusButton(opData.Order);
                bsCurrentOperation.Clear();

                CheckRow(null, true);
                return;
            }
            // GetCurrentOrder reads bsOrders.Current again itself rather than receiving curOrder.
            GetCurrentOrder();
        }


        /// <summary>
        /// выводит все позиции текущего заказа
        /// </summary>
        private void GetCurrentOrder()
        {
            try
            {
                // Guards direct calls made when the list is empty or has no current row.
                if (bsOrders.Count == 0 || bsOrders.Current == null)
                {
                    return;
                }

                Order curOrder = bsOrders.Current as Order;

                // Removing the handler before adding it keeps exactly one Order_ChangeStatus
                // subscription, however often the same order is reselected.
                curOrder.ChangeStatus -= Order_ChangeStatus;
                curOrder.ChangeStatus += Order_ChangeStatus;

                // The operations list is cleared before opData.Order changes and positions are
                // re-added, so the positions of two orders never mix.
                bsCurrentOperation.Clear();
                opData.Order = curOrder;

                LoadPartner(curOrder.Partner);

                ChangeColorOrderStatusButton(opData.Order);
                ApplicationLog.AddRecord(string.Format(Lang.ВыборЗаказаНомер, curOrder.DocNumber), ELogStatus.Information, "TeltaRex Commerce");

                // Names are rebuilt from Good on every load, so a note is never appended twice.
                // For goods of type 7, a DisplayName "Soup" with the note "no salt" becomes "Soup
                // (no salt)", and a blank note leaves the plain name. Every other type takes the
                // good's names unchanged.
                foreach (Operation oper in curOrder.Positions)
                {
                    //добавляем примечание в описание позиции
                    if (oper.Good.TypeID == 7)
                    {
                        oper.DisplayName = string.IsNullOrWhiteSpace(oper.Note) ? oper.Good.DisplayName : oper.Good.DisplayName + " (" + oper.Note + ")";
                        oper.PrintName = string.IsNullOrWhiteSpace(oper.Note) ? oper.Good.PrintName : oper.Good.PrintName + " (" + oper.Note + ")";
                    }
                    else
                    {
                        oper.DisplayName = oper.Good.DisplayName;
                        oper.PrintName = oper.Good.PrintName;
                    }

                    AddItemInOperation(oper);

                }
                // CheckRow runs once, after every position has been added.
                CheckRow(null, true);
            }
            catch (Exception ex)
            {
                // The exception is logged with the method name. The operations list may be left
                // holding only the positions added before the failure.
                AppLogs.MessageLog(ex, $"Method [{nameof(GetCurrentOrder)}]");
            }
        }

        #region Дизайн формы
        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint the window and all its children double-buffered,
        /// which reduces flicker while the many table panels resize.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= (int)WindowStyles.WS_EX_COMPOSITED;
                return cp;
            }
        }
        /// <summary>
        /// Настраивает размеры панели групп в Ресторанном режиме
        /// </summary>
        private void DesignHomeGroupPanel(bool isReturnVisible)
        {
            // With 1 or 2 group columns, a visible return button makes both columns
            // ButtonGroupHeight wide. Otherwise column 0 is ButtonGoodWidth and column 1 is 0.
            // With more columns, column 0 is left untouched.
            switch (CurrentSettings_v2.GoodsGroupsColumnsCount)
            {
                case 1:
                case 2:
                    {
                        tlpHome.ColumnStyles[0].Width = isReturnVisible ? ButtonGroupHeight : ButtonGoodWidth;
                        tlpHome.ColumnStyles[1].Width = isReturnVisible ? ButtonGroupHeight : 0;
                        break;
                    }
                default:
                    {
                        tlpHome.ColumnStyles[1].Width = isReturnVisible ? ButtonGoodWidth : 0;
                        break;
                    }
            }
        }
        /// <summary>
        /// Подготавливает цифровую панель
        /// </summary>
        private void PreparingNumPad()
        {
            // Each branch sets the right panel's column width in tlpMain from the button size.
            // With SizeButtons 56, Full and TwoColumnRound give 56 × 4 + 2 = 226, Big gives 58,
            // and the default gives 170. These formulas must match ShowHideRightPanel.
            switch (mdNumPad.TypeNumPad)
            {
                // Расширенный блок (настройка AdvancedNumPad 0) - четыре кнопки в ряд (7 8 9 +1 ... = Поиск)
                case TeltaRexNumPad.ETypeNumPad.Full:
                case TeltaRexNumPad.ETypeNumPad.TwoColumnRound:
                    tlpRightPanel.RowStyles[0].SizeType = SizeType.Absolute;
                    tlpRightPanel.RowStyles[0].Height = mdNumPad.SizeButtons * 2;
                    tlpRightPanel.RowStyles[1].Height = mdNumPad.HeightPanel;
                    tlpRightPanel.RowStyles[2].Height = 100f;

                    // At size 56, only the first two payment rows become absolute 56. At other
                    // sizes every row's height becomes SizeButtons, but its SizeType is left as it
                    // is.
                    if (mdNumPad.SizeButtons == 56)
                    {
                        tlpPaymentType.RowStyles[0].SizeType = SizeType.Absolute;
                        tlpPaymentType.RowStyles[0].Height = 56;
                        tlpPaymentType.RowStyles[1].SizeType = SizeType.Absolute;
                        tlpPaymentType.RowStyles[1].Height = 56;
                    }
                    else
                    {
                        for (int i = 0; i < tlpPaymentType.RowStyles.Count; i++)
                        {
                            tlpPaymentType.RowStyles[i].Height = mdNumPad.SizeButtons;
                        }
                    }

                    tlpMain.ColumnStyles[2].Width = mdNumPad.SizeButtons * 4 + 2;

                    btnPayCash.Text = Lang.Наличными;
                    btnPayCard.Text = Lang.Картой;

                    break;
                // The Big pad fills the right panel. The payment buttons lose their captions and
                // split the height 50/50.
                case TeltaRexNumPad.ETypeNumPad.Big:
                    tlpRightPanel.RowStyles[2].Height = 0;

                    tlpRightPanel.RowStyles[0].SizeType = SizeType.Percent;
                    tlpRightPanel.RowStyles[0].Height = 100;

                    tlpMain.ColumnStyles[2].Width = mdNumPad.SizeButtons + 2;

                    btnPayCash.Text = string.Empty;
                    btnPayCard.Text = string.Empty;

                    tlpPaymentType.RowStyles[0].SizeType = SizeType.Percent;
                    tlpPaymentType.RowStyles[0].Height = 50;
                    tlpPaymentType.RowStyles[1].SizeType = SizeType.Percent;
                    tlpPaymentType.RowStyles[1].Height = 50;

                    break;
                default:
                    tlpMain.ColumnStyles[2].Width = mdNumPad.SizeButtons * 3 + 2;

                    tlpRightPanel.RowStyles[0].SizeType = SizeType.Absolute;
                    tlpRightPanel.RowStyles[0].Height = mdNumPad.SizeButtons * 2;
                    tlpRightPanel.RowStyles[1].Height = mdNumPad.HeightPanel;
                    tlpRightPanel.RowStyles[2].Height = 100f;

                    if (mdNumPad.SizeButtons == 56)
                    {
                        tlpPaymentType.RowStyles[0].SizeType = SizeType.Absolute;
                        tlpPaymentType.RowStyles[0].Height = 56;
                        tlpPaymentType.RowStyles[1].SizeType = SizeType.Absolute;
                        tlpPaymentType.RowStyles[1].Height = 56;
                    }
                    else
                    {
                        for (int i = 0; i < tlpPaymentType.RowStyles.Count; i++)
                        {
                            tlpPaymentType.RowStyles[i].Height = mdNumPad.SizeButtons;
                        }
                    }

                    btnPayCash.Text = Lang.Наличными;
                    btnPayCard.Text = Lang.Картой;
                    break;
            }
        }
        /// <summary>
        /// Hiding sets the column to 0. Showing recomputes the same width PreparingNumPad would
        /// give, so it depends on mdNumPad being configured first.
        /// </summary>
        private void ShowHideRightPanel(bool isHide = false)
        {
            if (isHide)
            {
                tlpMain.ColumnStyles[2].Width = 0;
                return;
            }

            switch (mdNumPad.TypeNumPad)
            {
                case TeltaRexNumPad.ETypeNumPad.Full:
                case TeltaRexNumPad.ETypeNumPad.TwoColumnRound:
                    tlpMain.ColumnStyles[2].Width = mdNumPad.SizeButtons * 4 + 2;
                    break;
                case TeltaRexNumPad.ETypeNumPad.Big:
                    tlpMain.ColumnStyles[2].Width = mdNumPad.SizeButtons + 2;
                    break;
                default:
                    tlpMain.ColumnStyles[2].Width = mdNumPad.SizeButtons * 3 + 2;
                    break;
            }
        }

        /// <summary>
        /// Вызывается из loaddesign для отображения или скрытия окон групп и товаров в зависимости от стиля.
        /// </summary>
        private void ChangeVisualStyleFront()
        {
            // The setting is cast to EStyleFront. A value with no case here leaves the layout as
            // it is.
            switch ((EStyleFront)CurrentSettings_v2.VisualStyleFront)
            {
                case EStyleFront.BothColumns:
                    // When GroupColumnsCount is 0, the centre panel is hidden and the left panel
                    // spans two columns to fill its space.
                    tlpCenterPanel.Visible = CurrentSettings_v2.GroupColumnsCount == 0 ? false : true;
                    if (CurrentSettings_v2.GroupColumnsCount == 0) tlpMain.SetColumnSpan(tlpLeftPanel, 2);
                    break;
                case EStyleFront.GoodsOnly:
                    tlpCenterPanel.Visible = false;
                    tlpMain.SetColumnSpan(tlpLeftPanel, 2);
                    break;
                case EStyleFront.StaticGoods6:
                    tlpCenterPanel.Visible = false;
                    tlpMain.SetRowSpan(tlpCenterPanel, 1);
                    tlpRightPanel.Visible = false;
                    tlpMain.SetColumnSpan(tlpLeftPanel, 3);
                    break;
                // Works like StaticGoods6 and also hides each Button placed directly in
                // flpBottomButtons; controls nested deeper are not touched.
                case EStyleFront.StaticGoodsCustomer:
                    tlpCenterPanel.Visible = false;
                    tlpMain.SetRowSpan(tlpCenterPanel, 1);
                    tlpRightPanel.Visible = false;
                    tlpMain.SetColumnSpan(tlpLeftPanel, 3);
                    foreach (Control control in flpBottomButtons.Controls)
                    {
                        if (control is Button btn)
                        {
                            btn.Visible = false;
                        }
                    }
                    break;
                case EStyleFront.SimpleView:
                    tlpCenterPanel.Visible = true;
                    pGroups.Visible = false;
                    // SimpleView reads goodsColumnsWidth, so it relies on LoadDesign having set
                    // that field before calling this method.
                    tlpCenterPanel.Width = goodsColumnsWidth;
                    tlpCenterPanel.ColumnStyles[0].SizeType = SizeType.Absolute;
                    tlpCenterPanel.ColumnStyles[0].Width = 0;
                    break;
            }
        }

        private void LoadDesign()
        {
            lblLicenseMessage.Visible = !LicenseInfo.IsStatus;

            if (LicenseInfo.IsNFR)
            {
                lblLicenseMessage.Visible = true;
                lblLicenseMessage.Text = LicenseInfo.Type;
            }

            // Size and type must be set before PreparingNumPad, which reads both.
            mdNumPad.SizeButtons = CurrentSettings_v2.NumPadSize;
            mdNumPad.TypeNumPad = (TeltaRexNumPad.ETypeNumPad)CurrentSettings_v2.AdvancedNumPad;
            PreparingNumPad();

            mdkMain.TypeKeyboard = (TeltaRexKeyboard.ETypeKeyboard)CurrentSettings_v2.ToSetting(nameof(mdkMain.TypeKeyboard), null);

            mdkMain.KeyboardFont = CurrentSettings_v2.KeyboardFont.GetFont();
            mdkMain.LoadDesign();

            tlpGrid.RowStyles[2].Height = 0;

            // goodsColumnsWidth uses GroupColumnsCount and goodsGroupsColumnWidth uses
            // GoodsGroupsColumnsCount. For example, 3 columns give 3 × ButtonGoodWidth.
            goodsColumnsWidth = CurrentSettings_v2.GroupColumnsCount * ButtonGoodWidth;
            goodsGroupsColumnWidth = ButtonGoodWidth * CurrentSettings_v2.GoodsGroupsColumnsCount;

            // Uses the object ID from the settings. If no object has that ID, it falls back to the
            // first object in TeltaRexData.Objects.
            int tempObjectID = CurrentSettings_v2.ToSetting("ObjectFrontDefault", null);
            Object_v3 objectTemp = TeltaRexData.Objects.FirstOrDefault(o => o.ID == tempObjectID);
            if (objectTemp == null)
            {
                objectTemp = TeltaRexData.Objects.FirstOrDefault();
                tempObjectID = objectTemp.ID;
            }

            // The rows of the home block depend on whether the chosen object has any beer tap with
            // status Використовується. Without one, the beer-tap button is hidden, its row is
            // collapsed and the groups panel moves up to fill the space.
            if (CurrentSettings_v2.GoodsGroupsColumnsCount == 1)
            {
                tlpHome.ColumnStyles[0].Width = 112;
                tlpHome.ColumnStyles[1].Width = 0;

                if (TeltaRexData.BeerTaps.Any(b => b.EStatus == EDictionaryStatus.Використовується && b.ObjectID == objectTemp.ID))
                {
                    tlpCenterPanel.SetRowSpan(tlpHome, 3);
                    tlpCenterPanel.SetRowSpan(pGroups, 1);
                    tlpCenterPanel.SetRow(pGroups, 3);
                    tlpHome.SetRow(btnGroupUp, 2);
                    tlpHome.SetColumn(btnGroupUp, 0);
                }
                else
                {
                    btnBeerTap.Visible = false;
                    tlpHome.RowStyles[1].Height = 0;
                    tlpHome.SetRow(btnGroupUp, 2);
                    tlpHome.SetColumn(btnGroupUp, 0);
                    tlpCenterPanel.SetRowSpan(tlpHome, 2);
                    tlpCenterPanel.SetRow(pGroups, 2);
                    tlpCenterPanel.SetRowSpan(pGroups, 2);
                }

            }
            else
            {
                tlpHome.ColumnStyles[0].Width = 112;
                tlpHome.ColumnStyles[1].Width = 0;
                tlpHome.SetColumnSpan(btnGroupUp, 1);
                tlpHome.SetColumn(btnGroupUp, 2);
                tlpHome.SetRow(btnGroupUp, 0);

                if (TeltaRexData.BeerTaps.Any(b => b.EStatus == EDictionaryStatus.Використовується && b.ObjectID == objectTemp.ID))
                {
                    tlpHome.SetColumnSpan(btnGroupUp, 1);
                    tlpHome.SetRowSpan(btnGroupUp, 2);
                    tlpCenterPanel.SetRowSpan(tlpHome, 2);
                    tlpCenterPanel.SetRow(pGroups, 2);
                    tlpCenterPanel.SetRowSpan(pGroups, 2);
                }
                else
                {
                    btnBeerTap.Visible = false;
                    tlpHome.RowStyles[1].Height = 0;
                    tlpCenterPanel.SetRowSpan(tlpHome, 1);
                    tlpCenterPanel.SetRow(pGroups, 1);
                    tlpCenterPanel.SetRowSpan(pGroups, 3);
                }
            }

            // Both centre columns get absolute widths built from the computed values, and the
            // panel height is fixed at 538.
            tlpCenterPanel.Size = new Size(goodsGroupsColumnWidth + goodsColumnsWidth, 538);
            tlpCenterPanel.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, goodsGroupsColumnWidth);
            tlpCenterPanel.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, goodsColumnsWidth);
            flpGoods.Width = goodsColumnsWidth + 25;
            flpGoodsGroups.Width = (goodsGroupsColumnWidth + 25);

            // Called after the widths above are set, because the SimpleView case reads
            // goodsColumnsWidth.
            ChangeVisualStyleFront();

            // Header and row heights equal the font's pixel size plus 12, so the grid scales with
            // the configured font.
            const int emptyHeight = 12;
            int size = this.dgvOperation.GetSizeFontPixel(CurrentSettings_v2.FontGridsFront.GetFont());
            dgvOperation.ColumnHeadersDefaultCellStyle.Font = CurrentSettings_v2.FontGridsFront.GetFont();
            dgvOperation.ColumnHeadersHeight = emptyHeight + size;
            dgvOperation.DefaultCellStyle.Font = dgvOperation.ColumnHeadersDefaultCellStyle.Font;
            dgvOperation.RowTemplate.Height = emptyHeight + size;

            btnNewOrder.Text = Lang.НовыйЗаказ;
            // Each button's Tag keeps a copy of its localized caption.
            btnNewOrder.Tag = btnNewOrder.Text;

            btnEditOrder.Text = Lang.Изменить;
            btnEditOrder.Tag = btnEditOrder.Text;

            btnKitchenPrint.Text = Lang.СлужЧек;
            btnKitchenPrint.Tag = btnKitchenPrint.Text;

            btnSelectPartner.Text = Lang.ВыборКлиента;
            btnSelectPartner.Tag = btnSelectPartner.Text;


            // Only two modes are handled here. Shop without kitchen hides the orders grid and
            // gives the operations grid 100% of the height. Delivery shows the order buttons and
            // may start the refresh timer. Any other mode changes neither.
            switch ((EFrontMode)CurrentSettings_v2.FrontMode)
            {
                case EFrontMode.Торговое_место_Без_кухни:
                    {
                        this.Text = Lang.Shop;
                        pTopButtons.Visible = false;
                        tlpLeftPanel.RowStyles[2].Height = 0;
                        dgvOrders.Visible = false;

                        isOpenOrders = false;

                        tlpGrid.RowStyles[0].SizeType = SizeType.Percent;
                        tlpGrid.RowStyles[0].Height = 0;
                        tlpGrid.RowStyles[1].SizeType = SizeType.Percent;
                        tlpGrid.RowStyles[1].Height = 100;

                        PreparingDataGridOrders();

                        dgvOrders.ColumnHeadersDefaultCellStyle.Font = dgvOperation.ColumnHeadersDefaultCellStyle.Font;
                        dgvOrders.ColumnHeadersHeight = dgvOperation.ColumnHeadersHeight;
                        dgvOrders.RowTemplate.DefaultCellStyle.Font = (dgvOperation.ColumnHeadersDefaultCellStyle.Font);
                        dgvOrders.RowTemplate.Height = 56;
                        break;
                    }
                case EFrontMode.Delivery:
                    {
                        this.Text = Lang.OnDelivery;
                        tlpOrderButtons.Visible = true;
                        BackToOrders(false);

                        lblClient.Enabled = false;
                        lblEmployee.Visible = false;

                        btnEditOrder.Visible = true;
                        btnOrderNote.Visible = true;

                        PreparingDataGridOrders();

                        dgvOrders.ColumnHeadersDefaultCellStyle.Font = dgvOperation.ColumnHeadersDefaultCellStyle.Font;
                        dgvOrders.ColumnHeadersHeight = dgvOperation.ColumnHeadersHeight;
                        dgvOrders.RowTemplate.DefaultCellStyle.Font = (dgvOperation.ColumnHeadersDefaultCellStyle.Font);
                        dgvOrders.RowTemplate.Height = 56;

                        if (CurrentSettings_v2.RefreshOrdersTimeout > 0)
                        {
                            // The timeout is in minutes: 5 becomes 300000 ms. A value of 0 or less
                            // leaves the timer off.
                            tRefreshOrders.Interval = CurrentSettings_v2.RefreshOrdersTimeout * 60000;
                            tRefreshOrders.Enabled = true;
                            tRefreshOrders.Start();
                        }

                        break;
                    }
            }

            LoadDesignRestaurant();
            LoadDesignAtGame();

            PreparingDataGridOperations();
            PreparingContextMenuDesign();

            // Appended after the mode switch has set the base title, so machine name, version and
            // licence type follow the mode name.
            this.Text += $" ({Environment.MachineName} [{CurrentSettings_v2.SoftwareVersion}] - {LicenseInfo.Type})";

            // The total and rest displays start from zero.
            opData.Total(0);
            opData.Rest(0);
        }
        /// <summary>
        /// The item's name is the column name, and it is looked up again by that name. If two items
        /// share a name, the lookup returns the first match. All items share one click handler.
        /// </summary>
        private void AddItemContextMenu(string colName, string text)
        {
            cmsOperations.Items.Add(colName).Name = colName;
            cmsOperations.Items[colName].Click += new EventHandler(cmsVisibleColumnDataGridView_Click);
            cmsOperations.Items[colName].Text = text;
        }
        private void PreparingContextMenuDesign()
        {
            cmsDesign = new ContextMenuStrip();

            // Payment types are reloaded before the menu is built. NotDefined, Cash, Card and
            // Bonus get no item. For example, ID 5 becomes item "tsiPay5" with Tag 5 and the
            // type's name as text.
            PaymentsTypes.GetAll(false);
            foreach (PaymentsTypes pay in PaymentsTypes.AllTypes)
            {
                switch ((ECodeTypePay)pay.ID)
                {
                    case ECodeTypePay.NotDefined:
                    case ECodeTypePay.Cash:
                    case ECodeTypePay.Card:
                    case ECodeTypePay.Bonus:
                        continue;
                }
                string itemName = $"tsiPay{pay.ID}";
                cmsDesign.Items.Add(itemName).Name = itemName;
                cmsDesign.Items[itemName].Click += new EventHandler(cmsDesignPayButtons_Click);
                cmsDesign.Items[itemName].Tag = pay.ID;
                cmsDesign.Items[itemName].Text = pay.Name;
            }
            // cmsDesign is recreated on every call. The remove-then-add pattern still keeps one
            // Opening handler even if this runs twice on the same menu.
            cmsDesign.Opening -= CmsDesign_Opening;
            cmsDesign.Opening += CmsDesign_Opening;
        }

        private void CmsDesign_Opening(object sender, CancelEventArgs e)
        {
            // An item is checked when some button in tlpPaymentType has a Tag whose integer value
            // equals the item's payment ID. A button with a null Tag converts to 0.
            foreach (ToolStripMenuItem tsmi in cmsDesign.Items)
            {
                Button button = tlpPaymentType.Controls.OfType<Button>().FirstOrDefault(b => Convert.ToInt32(b.Tag) == Convert.ToInt32(tsmi.Tag));

                if (button != null)
                {
                    tsmi.Checked = true;
                }
                else
                {
                    tsmi.Checked = false;
                }
            }
        }
        #endregion
    }
}
