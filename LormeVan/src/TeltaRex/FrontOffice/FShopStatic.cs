/*
 * Sets up the order screen of a front-office form according to the configured front mode, with one
 * branch for restaurant mode and one for AtGame mode. Each design loader returns at once unless
 * CurrentSettings_v2.FrontMode matches its mode, so both can be called and only one changes the
 * form. A matching loader toggles the status filter buttons, calls BackToOrders(false) and builds
 * the dgvOrders columns, then copies header font, header height and row font from dgvOperation.
 * Restaurant loading also starts the tRefreshOrders timer. AtGame loading binds game orders to
 * bsOrders and starts a background loop that ends when the form is disposed or isStopTask is set.
 * CheckRestarauntOrderStatus checks opData.Order by status and payment before an action, shows a
 * message and returns false when the action is refused.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using static LormeVan.BusinesLogic.LicenseStore;

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Форма управления работы ресторана
    /// 
    /// <para>Особенности:</para>
    /// <para> Работает через базу данных </para>
    /// </summary>
    public partial class FShopStatic : LormeVan.UI.Components.TeltaRexFormFront
    {
        #region Поля

        /// <summary>
        /// Multicast delegate: LoadGameOrders adds AsyncVoidCheckStatusGameOrder to it with += and
        /// does not remove it, so each call of LoadGameOrders adds one more subscription.
        /// </summary>
        private Action Action_CheckStatusGameOrder;

        /// <summary>
        /// Была ли остановлена задача по непрерывному получению статуса заказов
        /// </summary>
        private bool isStopTask;

        /// <summary>
        /// Нужно ли открыть заново форму
        /// </summary>
        public bool isNeedToReopen;

        /// <summary>
        /// Установлены ли краны
        /// </summary>
        private bool isPreparedBeerTaps;

        /// <summary>
        /// Действия по изменению свойств заказа при изменении состояния заказа
        /// </summary>
        Action Action_ChangeStatusOrder;

        /// <summary>
        /// Таймер на проверку событий сервиса
        /// </summary>
        System.Threading.Timer tCheckServices;

        #endregion

        #region Переменные - Свойства

        System.Windows.Forms.BindingSource bsOpWithRules;

        // Хранит картинку заднего фона
        System.Drawing.Bitmap image;

        FDisplayClient fDisplayClient;

        System.Windows.Forms.ContextMenuStrip cmsOperations;

        /// <summary>
        /// Rebuilt by PreparingDataGridRestaurantOrders. It has one item for each optional order
        /// column; the item's Name is the column name, its Text is the header text, and its clicks
        /// go to cmsOrders_Click.
        /// </summary>
        System.Windows.Forms.ContextMenuStrip cmsOrders;

        System.Windows.Forms.ContextMenuStrip cmsDesign;

        System.Windows.Forms.Panel fastPanelSearch;

        private LormeVan.BusinesLogic.MethodsOperations methodsOperations;
        private MethodsShopStatic methodsShopStatic;

        private System.Threading.CancellationTokenSource ctsPayQR;

        List<LormeVan.BusinesLogic.DictionaryGroups> goodsGroups;

        LormeVan.DeviceManager.DeviceResponseHost devices;
        LormeVan.DeviceManager.Models.Devices_v3.PrinterDevice selectedDevicePrint;
        LormeVan.DeviceManager.DeviceDisplay deviceDisplay;

        /// <summary>
        /// Отображение заказов пользователей активно
        /// </summary>
        private bool isRefreshOrdersActive;

        #endregion

        LormeVan.DeviceManager.Scripts.DataTemplate data;

        #region Структуры / Константы

        // Размер кнопки группы
        const int ButtonGroupHeight = 56;

        // Размер кнопки товара
        const int ButtonGoodWidth = 112;

        // Ширина правой панели с операциями
        const int DefaultWidthVerticalPanel = 336;

        #endregion

        private bool IsDialogResultCloseForm;

        /// <summary>
        /// Была ли последняя операция принята
        /// </summary>
        private bool isLastStartAccepted;

        private bool isCloseByWrongDate;

        private System.Drawing.Point? focusButtonGood;

        System.Windows.Forms.AutoCompleteStringCollection ListDisplayName;

        private bool isStartFastPrint;

        System.Data.DataTable dtOperations;

        long autoRefreshInterval;

        SerializationData serData;

        private bool isOpenDrawer;

        private LormeVan.UI.Components.ButtonNotFocus btnSettlement;

        #region Элементы управления

        private IContainer components;

        #endregion

        /// <summary>
        /// Win32 user32 import; GetLastInputInfo fills LASTINPUTINFO with the tick count of the
        /// last keyboard or mouse input, and the caller must set the struct's cbSize field before
        /// the call.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        #region Методы

        /// <summary>
        /// Lays out the form for restaurant mode: shows the restaurant status filters, shows the
        /// delivery controls only if they are enabled in settings, builds the order grid and starts
        /// the periodic order refresh.
        /// </summary>
        private void LoadDesignRestaurant()
        {
            if (CurrentSettings_v2.FrontMode != (int)CurrentSettings_v2.EFrontMode.Restaurant)
                return;

            // The fixed-print button is shown only when PrintAfterSelectGood is exactly 2; any
            // other value hides it.
            btnFixedPrint.Visible = CurrentSettings_v2.PrintAfterSelectGood == 2;
            Text = Lang.Restaurant;
            tlpOrderButtons.Visible = true;
            // The used, playing and cleaning filters belong to AtGame mode and are hidden here,
            // while the pre-receipt filter is shown.
            chbOrdersUsed.Visible = false;
            chbOrdersUsedPlay.Visible = false;
            chbOrdersCleaning.Visible = false;
            chbOrdersPreReceipt.Visible = true;
            // The "DeliveryWork" flag, read through Configuration_v2.GetBool, turns the whole set
            // of delivery-related controls on or off together: the preparing, delivery, finished
            // and cancelled filters and the new-delivery-order button.
            if (Configuration_v2.GetBool("DeliveryWork", true, -1))
            {
                chbOrdersPreparing.Visible = true;
                chbOrdersDelivery.Visible = true;
                chbOrdersFinish.Visible = true;
                btnNewOrderDelivery.Visible = true;
                chbOrdersCancel.Visible = true;
                // A FlowLayoutPanel places its children in index order, so this puts btnEditOrder
                // in position 8 among the top buttons, and only when the delivery buttons are
                // visible.
                flpTopButtons.Controls.SetChildIndex(btnEditOrder, 8);
            }
            else
            {
                chbOrdersPreparing.Visible = false;
                chbOrdersDelivery.Visible = false;
                chbOrdersFinish.Visible = false;
                btnNewOrderDelivery.Visible = false;
                chbOrdersCancel.Visible = false;
            }
            BackToOrders(false);

            lblClient.Enabled = false;
            lblEmployee.Visible = false;

            btnSelectPartner.Visible = true;
            btnOrderNote.Visible = true;

            // The columns must exist before the grid's fonts are set, because the header font and
            // height are copied from dgvOperation so both grids look the same.
            PreparingDataGridRestaurantOrders();
            dgvOrders.ColumnHeadersDefaultCellStyle.Font = dgvOperation.ColumnHeadersDefaultCellStyle.Font;
            dgvOrders.ColumnHeadersHeight = dgvOperation.ColumnHeadersHeight;
            dgvOrders.RowTemplate.DefaultCellStyle.Font = dgvOperation.ColumnHeadersDefaultCellStyle.Font;
            // Order rows are given the same 56-pixel height as ButtonGroupHeight.
            dgvOrders.RowTemplate.Height = ButtonGroupHeight;

            // RefreshOrdersTimeout is in minutes and is converted to milliseconds; for example, 5
            // gives 5 * 60000 = 300000 ms. A value of zero or less leaves tRefreshOrders in
            // whatever state it was already in.
            if (CurrentSettings_v2.RefreshOrdersTimeout > 0)
            {
                tRefreshOrders.Interval = CurrentSettings_v2.RefreshOrdersTimeout * 60000;
                tRefreshOrders.Enabled = true;
                tRefreshOrders.Start();
            }
        }

        /// <summary>
        /// Replaces all columns of dgvOrders with a fixed set bound by DataPropertyName to the
        /// properties of the order objects. Turning off AutoGenerateColumns stops extra columns
        /// from appearing when a data source is set. Each call also creates a new cmsOrders.
        /// </summary>
        private void PreparingDataGridRestaurantOrders()
        {
            dgvOrders.AutoGenerateColumns = false;
            dgvOrders.Columns.Clear();

            // Main order column bound to DocStatusInfo; it is centred, wraps text and is at least
            // 100 pixels wide.
            DataGridViewTextBoxColumn colOrderSecondNumber = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderDocStatusInfo",
                HeaderText = Lang.Заказ,
                DataPropertyName = "DocStatusInfo",
                MinimumWidth = 100,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                Visible = true
            };
            colOrderSecondNumber.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderSecondNumber.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderSecondNumber.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvOrders.Columns.Add(colOrderSecondNumber);

            // Hidden at first; it shows SecondDocStatusInfo under a header made of "#" and the
            // order caption, and it is listed in cmsOrders.
            DataGridViewTextBoxColumn colOrderSecondNumber2 = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderSecondNumber",
                HeaderText = "#" + Lang.Заказ,
                DataPropertyName = "SecondDocStatusInfo",
                MinimumWidth = 100,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                Visible = false
            };
            colOrderSecondNumber2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderSecondNumber2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderSecondNumber2.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvOrders.Columns.Add(colOrderSecondNumber2);

            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colOrderTableName",
                HeaderText = Lang.Стол,
                DataPropertyName = "TableSpecialName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                Visible = true
            });

            // Alternative table column that starts hidden and is bound to TableWithLocation, which
            // sits next to the visible TableSpecialName column.
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colOrderTableWithLocation",
                HeaderText = "#" + Lang.Стол,
                DataPropertyName = "TableWithLocation",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                Visible = false
            });

            // Narrow guest-count column with an icon header and a tooltip; its width is fixed at
            // 30 pixels, it cannot be resized and it starts hidden.
            var colOrderGuests = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderGuests",
                HeaderText = "👥",
                DataPropertyName = "Guests",
                ToolTipText = Lang.Гостей,
                MinimumWidth = 30,
                Width = 30,
                Resizable = DataGridViewTriState.False,
                Visible = false
            };
            colOrderGuests.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderGuests.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvOrders.Columns.Add(colOrderGuests);

            DataGridViewTextBoxColumn colOrderClientInfo = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderClientInfo",
                HeaderText = Lang.Клиент,
                DataPropertyName = "ClientInfo",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                Visible = true
            };
            colOrderClientInfo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderClientInfo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderClientInfo.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvOrders.Columns.Add(colOrderClientInfo);

            DataGridViewTextBoxColumn colOrderDeliveryDate = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderDeliveryDateInfo",
                HeaderText = Lang.ДоставкаОтДо,
                DataPropertyName = "DeliveryDateInfo",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                Visible = false
            };
            colOrderDeliveryDate.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderDeliveryDate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderDeliveryDate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvOrders.Columns.Add(colOrderDeliveryDate);

            // Address and Note both use Fill mode, so the two share whatever width the columns
            // sized to their displayed cells leave over.
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colOrderAddress",
                HeaderText = Lang.Address,
                DataPropertyName = "Address",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = false
            });

            // Wrapping is set after Add by looking the column up by name, because this column was
            // created inline.
            dgvOrders.Columns["colOrderAddress"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            DataGridViewTextBoxColumn colOrderTableTimeInfo = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderTableTimeInfo",
                HeaderText = "Время",
                DataPropertyName = "TableTimeInfo",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                MinimumWidth = 150,
                Visible = false
            };
            colOrderTableTimeInfo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderTableTimeInfo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colOrderTableTimeInfo.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvOrders.Columns.Add(colOrderTableTimeInfo);

            DataGridViewTextBoxColumn colOrderUserName = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderUserName",
                HeaderText = Lang.Официант,
                DataPropertyName = "UserName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                Visible = false
            };
            dgvOrders.Columns.Add(colOrderUserName);

            DataGridViewTextBoxColumn colOrderTotal = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderTotal",
                HeaderText = Lang.Сумма,
                DataPropertyName = "Total",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                Visible = false
            };
            // "N2" shows two decimals with group separators taken from the current culture; for
            // example, 1234.5 is shown as 1,234.50 with an en-US culture. A NullValue of null
            // makes a missing Total display as an empty cell.
            colOrderTotal.DefaultCellStyle.Format = "N2";
            colOrderTotal.DefaultCellStyle.NullValue = null;
            colOrderTotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvOrders.Columns.Add(colOrderTotal);

            DataGridViewTextBoxColumn colOrderNote = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderNote",
                HeaderText = Lang.Note,
                DataPropertyName = "Note",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            colOrderNote.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvOrders.Columns.Add(colOrderNote);

            // A new menu is created on each rebuild, and Opening is handled by cmsOrders_Opening.
            cmsOrders = new ContextMenuStrip();
            cmsOrders.Opening += cmsOrders_Opening;
            // The switch lists eleven of the twelve columns added above; colOrderClientInfo is the
            // only column left out of the menu.
            foreach (DataGridViewColumn col in dgvOrders.Columns)
            {
                switch (col.Name)
                {
                    case "colOrderSecondNumber":
                    case "colOrderDocStatusInfo":
                    case "colOrderTableTimeInfo":
                    case "colOrderTableWithLocation":
                    case "colOrderGuests":
                    case "colOrderNote":
                    case "colOrderTableName":
                    case "colOrderDeliveryDateInfo":
                    case "colOrderAddress":
                    case "colOrderUserName":
                    case "colOrderTotal":
                        // Items.Add(string) creates an item captioned with the column name.
                        // Setting Name lets the next two lines find that item by key, and the
                        // caption is then replaced with the header text.
                        cmsOrders.Items.Add(col.Name).Name = col.Name;
                        cmsOrders.Items[col.Name].Click += cmsOrders_Click;
                        cmsOrders.Items[col.Name].Text = col.HeaderText;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true when the current order's status allows the action and false otherwise,
        /// showing a message in every case that returns false. When isChangeOrder is true, editing
        /// is checked rather than payment.
        /// </summary>
        private bool CheckRestarauntOrderStatus(bool isChangeOrder = false)
        {
            // If there is no current order the action is refused, because there is no status to
            // check.
            if (opData.Order == null)
            {
                MessageFront.Show(Lang.НеУдалосьПолучитьСтатусТекущегоЗаказа, "", "", "Понятно", "");
                return false;
            }
            // New always passes. PreReceipt passes except when the order is being changed. Opened
            // and WaitForPayment pass unless the order is already paid. Closed is always refused,
            // with its own message when paid.
            switch ((EOrderStatus)opData.Order.Status)
            {
                case EOrderStatus.New:
                    return true;
                case EOrderStatus.PreReceipt:
                    if (!isChangeOrder)
                        return true;
                    else
                    {
                        MessageFront.Show(Lang.ДляЗаказаВыданПречекИзменениеЗаказаЗапрещено, "", "", "Понятно", "");
                        return false;
                    }
                case EOrderStatus.Opened:
                case EOrderStatus.WaitForPayment:
                    if (opData.Order.IsPaid)
                    {
                        MessageFront.Show(String.Format(Lang.ЗаказУжеОплаченНеВозможноПриТекущемСостоянииЗаказа, opData.Order.StatusName), "", "", "Понятно", "");
                        return false;
                    }
                    return true;
                // For Completed, a change request breaks out to the general refusal below; a
                // payment request is checked for delivery and for IsPaid first.
                case EOrderStatus.Completed:
                    if (!isChangeOrder)
                    {
                        // With remote delivery payment turned on, a completed order whose Table ID
                        // is 0 is refused with a message that payment is taken where the order is
                        // received. If Table is null, the ?. comparison is false and this check is
                        // skipped.
                        if (CurrentSettings_v2.IsRemotePayDelivery)
                        {
                            if (opData.Order.Table?.ID == 0)
                            {
                                MessageFront.Show(string.Format("Оплата производится на месте получения заказа.", opData.Order.StatusName), "", "", "Понятно", "");
                                return false;
                            }
                        }
                        if (opData.Order.IsPaid)
                        {
                            MessageFront.Show(String.Format(Lang.ЗаказУжеОплаченНеВозможноПриТекущемСостоянииЗаказа, opData.Order.StatusName), "", "", "Понятно", "");
                            return false;
                        }
                        return true;
                    }
                    else
                        break;
                // A closed order that is not paid breaks out to the general message below, so it
                // is also refused.
                case EOrderStatus.Closed:
                    if (opData.Order.IsPaid)
                    {
                        MessageFront.Show(Lang.ЗаказЗакрытИОплачен, "", "", "Понятно", "");
                        return false;
                    }
                    break;
            };

            // Reached by a Completed order being changed, by an unpaid Closed order and by any
            // status without a case above.
            MessageFront.Show(String.Format(Lang.НеВозможноПриТекущемСостоянииЗаказа, opData.Order.StatusName), "", "", "Понятно", "");
            return false;
        }

        /// <summary>
        /// Ищем заказ-игру, которые были открыты для режима "AtGame"
        /// </summary>
        private void LoadGameOrders()
        {
            if (CurrentSettings_v2.FrontMode != (int)CurrentSettings_v2.EFrontMode.AtGame)
                return;

            Rate.GetAll();
            // The stop list for the current object, opData.Object.ID, is written into
            // opData.stopList through an out parameter.
            GoodStopList.GetStopList(out opData.stopList, opData.Object.ID);


            // Removing the handler before adding it keeps BsOrders_PositionChanged attached only
            // once, even if this method runs more than once.
            bsOrders.CurrentItemChanged -= BsOrders_PositionChanged;
            bsOrders.CurrentItemChanged += BsOrders_PositionChanged;

            // The orders are bound to bsOrders, and bsOrders is then set as the grid's source, so
            // selection changes raise CurrentItemChanged.
            var orders = Order.GetGameOrders(opData);

            bsOrders.DataSource = orders;
            dgvOrders.DataSource = bsOrders;

            // A non-zero TimeQueryOrderDone turns on polling of order detail status: the handler
            // is added to Action_ChangeStatusOrder and also called once immediately.
            if (CurrentSettings_v2.TimeQueryOrderDone != 0)
            {
                Action_ChangeStatusOrder += AsyncVoidChangeStatusOrderDetails;

                AsyncVoidChangeStatusOrderDetails();
            }

            Action_CheckStatusGameOrder += AsyncVoidCheckStatusGameOrder;

            AsyncVoidCheckStatusGameOrder();
            // Called directly with null arguments so the handler runs once for the current row
            // without waiting for a position change.
            BsOrders_PositionChanged(null, null);
        }

        /// <summary>
        /// async void wrapper so the check fits a parameterless Action. Its exceptions are caught
        /// and logged inside AsyncCheckStatusGameOrder.
        /// </summary>
        private async void AsyncVoidCheckStatusGameOrder()
        {
            await AsyncGetCheckStatusGameOrder();
        }

        /// <summary>
        /// Task.Run moves the blocking loop onto a thread-pool thread so that Thread.Sleep does not
        /// freeze the UI thread.
        /// </summary>
        public async Task AsyncGetCheckStatusGameOrder()
        {
            await Task.Run(() => { AsyncCheckStatusGameOrder(); });
        }

        /// <summary>
        /// Выполняет проверку состояния заказов с игрой
        /// </summary>
        private void AsyncCheckStatusGameOrder()
        {
            // The mode check is repeated here because this method can be reached through the
            // public AsyncGetCheckStatusGameOrder without going through LoadGameOrders.
            try
            {
                if (CurrentSettings_v2.FrontMode != (int)CurrentSettings_v2.EFrontMode.AtGame)
                    return;
                // Loops until the form is disposed or isStopTask is set, checking both conditions
                // once every 10 seconds, so stopping can take up to 10 seconds.
                while (!this.IsDisposed && !isStopTask)
                {
                    DateTime currTime = DateTime.Now;

                    System.Threading.Thread.Sleep(10000);// 6 раз в минуту
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop and is logged with the method's name; it is not
                // thrown again.
                AppLogs.MessageLog(ex, "Method [FShopStatic.AsyncCheckStatusGameOrder]");
            }
        }

        /// <summary>
        /// Lays out the form for AtGame mode: it relabels the new-order button and the "new"
        /// filter, shows the play-related filters, hides the delivery filters and builds the game
        /// order grid.
        /// </summary>
        private void LoadDesignAtGame()
        {
            if (CurrentSettings_v2.FrontMode != (int)CurrentSettings_v2.EFrontMode.AtGame)
                return;

            Text = Lang.AtGame;
            tlpOrderButtons.Visible = true;

            // In this mode the new-order button opens an order: its image and text change, and Tag
            // is set to the same caption.
            btnNewOrder.Image = Properties.Resources.AtGame_White32;
            btnNewOrder.Text = Lang.КЗаказу;
            btnNewOrder.Tag = Lang.КЗаказу;

            // The "new" filter is relabelled and given the empty-table image, so in this mode it
            // selects free tables.
            chbOrdersNew.Text = Lang.Свободны;
            chbOrdersNew.Image = Properties.Resources.TableEmpty_White32;

            chbOrdersUsed.Visible = true;

            chbOrdersUsedPlay.Visible = true;

            chbOrdersCleaning.Visible = true;

            // The delivery filters are hidden whatever the DeliveryWork setting is, unlike in
            // restaurant mode.
            chbOrdersPreparing.Visible = false;
            chbOrdersDelivery.Visible = false;
            chbOrdersFinish.Visible = false;
            chbOrdersCancel.Visible = false;

            BackToOrders(false);

            lblClient.Enabled = false;
            lblEmployee.Visible = false;

            btnSelectPartner.Visible = true;
            btnOrderNote.Visible = true;

            // Builds the game order columns; then, as in restaurant mode, the header font and
            // height are copied from dgvOperation and the row height is set to ButtonGroupHeight.
            PreparingDataGridGameOrders();
            dgvOrders.ColumnHeadersDefaultCellStyle.Font = dgvOperation.ColumnHeadersDefaultCellStyle.Font;
            dgvOrders.ColumnHeadersHeight = dgvOperation.ColumnHeadersHeight;
            dgvOrders.RowTemplate.DefaultCellStyle.Font = dgvOperation.ColumnHeadersDefaultCellStyle.Font;
            dgvOrders.RowTemplate.Height = ButtonGroupHeight;
        }
        #endregion

    }
}
