/*
 * Switches the front-office form between its list of orders and one opened order, and fills and
 * colors that list. BackToOrders and OpenOrder first set buttons for the mode in
 * CurrentSettings_v2.FrontMode. They then flip the same layout rows, columns and the isOpenOrders
 * and isCurrentActiveGrid flags in opposite directions. Loading goes through
 * btnOrdersStatusFilter_Click, which reads the checked status boxes, queries orders for opData's
 * date, binds them to bsOrders and, in tile view, rebuilds the order panels. The date buttons, the
 * back button and ChangeDateOrders all reload through that handler, and row painting colors each
 * order by its status.
 */
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.Modules.FrontOffice;
using LormeVan.Resources;
using LormeVan.UI.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        //верхние кнопки до выбора заказа -->
        private void BackToOrders(bool isDeliveryOpen = false)
        {
            // The mode chosen here sets only the mode-specific buttons; the shared layout switch
            // below runs only if the switch reaches a break.
            switch ((EFrontMode)CurrentSettings_v2.FrontMode)
            {
                case EFrontMode.AtGame:
                    {
                        btnChangeStatus.Visible = true;
                        btnKitchenPrint.Visible = false;
                        btnEditOrder.Visible = false;
                        btnSelectPartner.Visible = true;
                        break;
                    }
                case EFrontMode.Delivery:
                    {
                        // In Delivery mode the method does nothing unless the caller says the
                        // delivery view is opening, so the list layout is left unchanged.
                        if (!isDeliveryOpen) return;

                        pDate.Visible = true;
                        btnOrdersGoods.Visible = true;
                        btnEditOrder.Visible = true;
                        btnSelectPartner.Visible = false;
                        btnOrderNote.Visible = false;
                        break;
                    }
                case EFrontMode.BarOffice:
                    {
                        pDate.Visible = true;
                        btnOrdersGoods.Visible = true;
                        btnEditOrder.Visible = true;
                        btnSelectPartner.Visible = false;
                        break;
                    }
                case EFrontMode.RestaurantOffice:
                    {
                        // With the DeliveryWork setting on, the date panel, the new-order buttons
                        // and the delivery, finish and cancel filters all show; otherwise only the
                        // preparing filter stays visible.
                        if (Configuration_v2.GetBool("DeliveryWork"))
                        {
                            pDate.Visible = true;
                            // Edit is offered only in grid view; in tile view (chbOrdersView
                            // checked) each order panel carries its own actions.
                            btnEditOrder.Visible = !chbOrdersView.Checked;
                            btnNewOrderDelivery.Visible = true;
                            btnNewOrderWithoutDelivery.Visible = true;
                            chbOrdersPreparing.Visible = true;
                            chbOrdersDelivery.Visible = true;
                            chbOrdersFinish.Visible = true;
                            chbOrdersCancel.Visible = true;
                        }
                        else
                        {
                            pDate.Visible = false;
                            btnEditOrder.Visible = false;
                            btnNewOrderDelivery.Visible = false;
                            btnNewOrderWithoutDelivery.Visible = false;
                            chbOrdersPreparing.Visible = true;
                            chbOrdersDelivery.Visible = false;
                            chbOrdersFinish.Visible = false;
                            chbOrdersCancel.Visible = false;
                        }
                        if (chbOrdersView.Checked)
                        {
                            btnSelectPartner.Visible = false;
                            btnKitchenPrint.Visible = false;
                            btnChangeStatus.Visible = false;
                        }
                        break;
                    }
                // Modes not handled here return early, so the layout below stays as it was.
                default:
                    return;
            }
            if (isDeliveryOpen)
            {
                // Restores the top-buttons row that OpenOrder collapses to 0 when it opens a
                // delivery order.
                tlpLeftPanel.RowStyles[2].Height = 56;
                pTopButtons.Visible = true;
            }
            ShowHideSearchPanel(true);
            isCurrentActiveGrid = true;
            dgvOperation.Visible = false;
            dgvOrders.Visible = true;
            isOpenOrders = true;
            btnBackToOrders.Visible = false;
            btnNewOrder.Visible = true;
            tlpCenterPanel.Visible = false;
            // Collapses the centre column to zero width so the orders list fills the form;
            // OpenOrder sets it back to AutoSize.
            tlpMain.ColumnStyles[1].SizeType = SizeType.Absolute;
            tlpMain.ColumnStyles[1].Width = 0;
            ShowHideRightPanel(true);
            // Row 0 of tlpGrid takes all of the height and row 1 none; OpenOrder swaps these two
            // percentages.
            tlpGrid.RowStyles[0].SizeType = SizeType.Percent;
            tlpGrid.RowStyles[0].Height = 100F;
            tlpGrid.RowStyles[1].SizeType = SizeType.Percent;
            tlpGrid.RowStyles[1].Height = 0;
            tlpInfo.Visible = false;
            tlpLeftPanel.RowStyles[1].Height = 0;
            flpStatus.Visible = true;
            tlpGrid.ColumnStyles[0].Width = 112;
            // Editing buttons stay disabled while no order is open, and OpenOrder enables them
            // again.
            btnDeleteRow.Enabled = false;
            btnClearOperation.Enabled = false;
            btnFavourites2.Enabled = false;
            btnApplyLoyalitySystem.Enabled = false;
            btnOpenSets.Enabled = false;
            btnOrderNote.Enabled = false;
            btnRefreshOrders.Visible = false;
            btnFixedPrint.Visible = false;
            AreaTopButtons();
        }
        //верхние кнопки до выбора заказа <--

        //поиск панель -->
        private void ShowHideSearchPanel(bool isHide = false)
        {
            // The panel is hidden when the FrontSearchPanel setting is on or the caller asks to
            // hide it, so a true setting keeps it hidden even when OpenOrder passes false.
            if (Configuration_v2.GetBool("FrontSearchPanel") || isHide)
            {
                pSearch.Visible = false;
                tlpLeftPanel.RowStyles[0].Height = 0;
            }
            else
            {
                // When shown, row 0 of the left panel gets 56 pixels and focus moves to the search
                // panel.
                pSearch.Visible = true;
                tlpLeftPanel.RowStyles[0].Height = 56;
                pSearch.Focus();
            }
        }
        //поиск панель <--

        //панель заказа открытие -->
        private void OpenOrder(bool isDeliveryOpen = false)
        {
            switch ((EFrontMode)CurrentSettings_v2.FrontMode)
            {
                case EFrontMode.Delivery:
                    {
                        // As in BackToOrders, Delivery mode only acts when the caller says a
                        // delivery order is opening.
                        if (!isDeliveryOpen) return;

                        btnChangeStatus.Visible = true;
                        // The note button and the order text depend on whether opData.Order is
                        // set; with no order the label is cleared.
                        btnOrderNote.Visible = opData.Order != null;
                        lblDocInfo.Text = opData.Order == null
                            ? string.Empty
                            : string.Format(
                                Lang.ЗаказАдрес,
                                opData.Order.DocNumber,
                                opData.Order.StatusName,
                                opData.Order.Partner.DisplayName,
                                opData.Order.Address);
                        break;
                    }
                case EFrontMode.BarOffice:
                    {
                        btnChangeStatus.Visible = true;
                        lblDocInfo.Text = opData.Order == null
                            ? string.Empty
                            : string.Format(
                                Lang.ЗаказАдрес,
                                opData.Order.DocNumber,
                                opData.Order.StatusName,
                                opData.Order.Partner.DisplayName,
                                opData.Order.Address);
                        break;
                    }
                case EFrontMode.RestaurantOffice:
                    {
                        btnChangeStatus.Visible = true;
                        btnNewOrderDelivery.Visible = false;
                        btnNewOrderWithoutDelivery.Visible = false;
                        // With null-conditional access, a missing order or table gives null, which
                        // is not equal to 0, so these buttons show in that case as well as for
                        // orders with a real table.
                        btnFixedPrint.Visible = opData.Order?.Table?.ID != 0;
                        btnSelectPartner.Visible = opData.Order?.Table?.ID != 0;
                        // Table ID 0 takes the address-style text; any other value takes the
                        // restaurant text with the table name.
                        lblDocInfo.Text = opData.Order?.Table?.ID == 0
                            ? string.Format(Lang.ЗаказАдрес,
                                opData.Order?.DocNumber,
                                opData.Order?.StatusName,
                                opData.Order?.Partner?.DisplayName,
                                opData.Order?.Address)
                            : string.Format(Lang.ИнформацияОЗаказеВРесторане,
                                                      opData.Order?.DocNumber,
                                                      opData.Order?.StatusName,
                                                      opData.Order?.Partner?.DisplayName,
                                                      opData.Order?.Table?.DisplayName);
                        break;
                    }
                default:
                    return;
            }
            if (isDeliveryOpen)
            {
                // Collapses the top-buttons row while a delivery order is open; BackToOrders sets
                // it back to 56.
                tlpLeftPanel.RowStyles[2].Height = 0;
                pTopButtons.Visible = false;
            }
            ChangeVisualStyleFront();
            isCurrentActiveGrid = false;
            dgvOrders.Visible = false;
            isOpenOrders = false;
            dgvOperation.Visible = true;
            btnBackToOrders.Visible = true;
            pDate.Visible = false;
            btnNewOrder.Visible = false;
            btnEditOrder.Visible = false;
            btnOrdersGoods.Visible = false;
            // AutoSize lets the centre column grow back to its contents after BackToOrders set it
            // to zero width.
            tlpMain.ColumnStyles[1].SizeType = SizeType.AutoSize;
            ShowHideRightPanel(false);
            // Passing false lets the FrontSearchPanel setting decide whether the search panel
            // shows while an order is open.
            ShowHideSearchPanel(false);
            tlpGrid.RowStyles[0].SizeType = SizeType.Percent;
            tlpGrid.RowStyles[0].Height = 0;
            tlpGrid.RowStyles[1].SizeType = SizeType.Percent;
            tlpGrid.RowStyles[1].Height = 100F;
            tlpInfo.Visible = true;
            tlpLeftPanel.RowStyles[1].Height = 56;
            flpStatus.Visible = false;
            tlpGrid.ColumnStyles[0].Width = 0;
            btnDeleteRow.Enabled = true;
            btnClearOperation.Enabled = true;
            btnFavourites2.Enabled = true;
            btnApplyLoyalitySystem.Enabled = true;
            btnOpenSets.Enabled = true;
            btnOrderNote.Enabled = true;
            // Focus moves to the search box so typing starts a goods search straight away.
            tbSearch.Focus();
            AreaTopButtons();
        }
        //панель заказа открытие <--

        private void ChangeDateOrders()
        {
            // The today button turns YellowGreen only when the chosen date is the current day and
            // DimGray otherwise, and its text shows the chosen date.
            btnToday.BackColor = opData.CurrentDateOrders.Date == DateTime.Now.Date ? Color.YellowGreen : Color.DimGray;
            btnToday.Text = opData.CurrentDateOrders.ToString("dd MMMM yyyy");
            // Reloads the list for the new date through the same path as the status filter
            // buttons.
            btnOrdersStatusFilter_Click(null, null);
        }

        private async void btnBackToOrders_Click(object sender, EventArgs e)
        {
            // CheckFastPrint is awaited before the view changes, so it finishes while the order is
            // still open.
            await CheckFastPrint();
            // Only Delivery mode passes true, which restores the top-buttons row and lets the
            // Delivery branch run.
            BackToOrders((EFrontMode)CurrentSettings_v2.FrontMode == EFrontMode.Delivery);
            btnOrdersStatusFilter_Click(null, null);
            // After the reload, the grid row at the binding source's current position is selected
            // again; an empty list or a position of -1 is skipped.
            if (bsOrders.Count > 0 && bsOrders.Position >= 0)
            {
                dgvOrders.Rows[bsOrders.Position].Selected = true;
            }
        }

        private void btnToday_Click(object sender, EventArgs e)
        {
            opData.CurrentDateOrders = DateTime.Now.Date;
            ChangeDateOrders();
        }

        private void btnPrevDay_Click(object sender, EventArgs e)
        {
            // Moves the chosen date back one day and reloads; the next-day button moves it forward
            // the same way.
            opData.CurrentDateOrders = opData.CurrentDateOrders.AddDays(-1);
            ChangeDateOrders();
        }

        private void btnNextDay_Click(object sender, EventArgs e)
        {
            opData.CurrentDateOrders = opData.CurrentDateOrders.AddDays(1);
            ChangeDateOrders();
        }

        //двойное нажатие
        private void dgvOrders_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Each mode opens an order in its own way: Delivery with the delivery flag, BarOffice
            // and RestaurantOffice without it, and AtGame through OpenGameOrder. Other modes do
            // nothing.
            switch ((EFrontMode)CurrentSettings_v2.FrontMode)
            {
                case EFrontMode.Delivery:
                    OpenOrder(true);
                    break;
                case EFrontMode.BarOffice:
                    OpenOrder(false);
                    break;
                case EFrontMode.AtGame:
                    OpenGameOrder();
                    break;
                case EFrontMode.RestaurantOffice:
                    OpenOrder();
                    break;
            }
        }

        //изменение цвета в строке в гриде заказов
        private void dgvOrders_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Errors while recoloring are logged, not thrown, so painting goes on.
            try
            {
                // An empty list has nothing to color.
                if (bsOrders.Count == 0) return;
                // When called off the UI thread, the recolor is queued to the grid's thread with
                // BeginInvoke and does not wait; otherwise it runs at once.
                if (dgvOrders.InvokeRequired)
                {
                    dgvOrders.BeginInvoke(new Action(() => { RecolorOrders(e.RowIndex); }));
                }
                else
                {
                    RecolorOrders(e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(FShopStatic)}.{nameof(dgvOrders_RowPostPaint)}]");
            }
        }

        /// <summary>
        /// Only the status, second-number and table columns are colored, and each only if the grid
        /// has it. The selection colors match the normal ones, so a selected row keeps its status
        /// color.
        /// </summary>
        private void SetColor(int rowIndex, Color backColor, Color foreColor)
        {
            if (dgvOrders.Columns.Contains("colOrderDocStatusInfo"))
            {
                dgvOrders["colOrderDocStatusInfo", rowIndex].Style.BackColor = backColor;
                dgvOrders["colOrderDocStatusInfo", rowIndex].Style.ForeColor = foreColor;
                dgvOrders["colOrderDocStatusInfo", rowIndex].Style.SelectionBackColor = backColor;
                dgvOrders["colOrderDocStatusInfo", rowIndex].Style.SelectionForeColor = foreColor;
            }
            if (dgvOrders.Columns.Contains("colOrderSecondNumber"))
            {
                dgvOrders["colOrderSecondNumber", rowIndex].Style.BackColor = backColor;
                dgvOrders["colOrderSecondNumber", rowIndex].Style.ForeColor = foreColor;
                dgvOrders["colOrderSecondNumber", rowIndex].Style.SelectionBackColor = backColor;
                dgvOrders["colOrderSecondNumber", rowIndex].Style.SelectionForeColor = foreColor;
            }
            if (dgvOrders.Columns.Contains("colOrderTableInfo"))
            {
                dgvOrders["colOrderTableInfo", rowIndex].Style.BackColor = backColor;
                dgvOrders["colOrderTableInfo", rowIndex].Style.ForeColor = foreColor;
                dgvOrders["colOrderTableInfo", rowIndex].Style.SelectionBackColor = backColor;
                dgvOrders["colOrderTableInfo", rowIndex].Style.SelectionForeColor = foreColor;
            }
        }

        private void RecolorOrders(int rowIndex)
        {
            // Rows outside the bound list, including a negative index, are skipped.
            if (rowIndex < 0 || rowIndex >= bsOrders.Count) return;
            object rowItem = bsOrders[rowIndex];
            // Items that are not Order objects are left uncolored.
            if (!(rowItem is Order order)) return;
            switch ((EOrderStatus)order.Status)
            {
                case EOrderStatus.Created:
                    // Colors are taken from the checked color of the matching filter checkbox, so
                    // a row matches its status filter button.
                    SetColor(rowIndex, chbOrdersNew.FlatAppearance.CheckedBackColor, Color.White);
                    break;
                case EOrderStatus.Paid:
                    SetColor(rowIndex, chbOrdersFinish.FlatAppearance.CheckedBackColor, Color.White);
                    break;
                case EOrderStatus.Completed:
                    SetColor(rowIndex, chbOrdersUsed.FlatAppearance.CheckedBackColor, Color.White);
                    break;
                // End1 and End2 share one color, as they share one filter box in
                // GetActiveStatuses.
                case EOrderStatus.End1:
                case EOrderStatus.End2:
                    SetColor(rowIndex, chbOrdersUsedPlay.FlatAppearance.CheckedBackColor, Color.White);
                    break;
                case EOrderStatus.End3:
                    SetColor(rowIndex, chbOrdersCleaning.FlatAppearance.CheckedBackColor, Color.White);
                    break;
                case EOrderStatus.Cooking:
                    SetColor(rowIndex, chbOrdersPreparing.FlatAppearance.CheckedBackColor, Color.White);
                    break;
                case EOrderStatus.Active:
                    SetColor(rowIndex, Color.SeaGreen, Color.White);
                    break;
                case EOrderStatus.OnTheWay:
                case EOrderStatus.Delivery:
                    SetColor(rowIndex, chbOrdersDelivery.FlatAppearance.CheckedBackColor, Color.White);
                    break;
                case EOrderStatus.Deleted:
                    SetColor(rowIndex, chbOrdersCancel.FlatAppearance.CheckedBackColor, Color.White);
                    break;
                case EOrderStatus.WishList:
                    SetColor(rowIndex, chbOrdersPreReceipt.FlatAppearance.CheckedBackColor, Color.White);
                    break;
                default:
                    // Unknown statuses get Color.Empty, which clears the cell colors so they fall
                    // back to the grid's defaults.
                    SetColor(rowIndex, Color.Empty, Color.Empty);
                    break;
            }
        }

        private async void btnOrdersStatusFilter_Click(object sender, EventArgs e)
        {
            await CheckFastPrint();
            // The checked statuses are joined into a comma list for the query; for example, boxes
            // tagged 1 and 5 give "1,5".
            GetActiveStatuses(out List<int> list);
            // FrontMode 4 loads through GetGameOrders; every other mode loads through GetOrders.
            BindingList<Order> bind = new BindingList<Order>(CurrentSettings_v2.FrontMode == 4 ? Order.GetGameOrders(opData, string.Join(",", list)) : Order.GetOrders(opData, string.Join(",", list), true));
            bsOrders.DataSource = bind;
            // Rebinding replaces the list that PreparingOrderPanel reads, so the tiles are rebuilt
            // from the new data.
            PreparingOrderPanel();
        }

        //формирование панель заказов
        private void PreparingOrderPanel()
        {
            // Tiles are built only in tile view; in grid view the grid shows bsOrders directly.
            if (!chbOrdersView.Checked) return;
            BindingList<Order> orders = (BindingList<Order>)bsOrders.DataSource;
            // The loop runs backwards because disposing a control removes it from
            // flpOrders.Controls, which would shift the indexes of a forward loop.
            for (int i = flpOrders.Controls.Count - 1; i >= 0; i--)
            {
                flpOrders.Controls[i].Dispose();
            }
            // Layout is suspended while tiles are added and resumed once at the end, so the panel
            // lays out one time, not once per order.
            flpOrders.SuspendLayout();
            foreach (Order order in orders)
            {
                TeltaRexOrder uc = new TeltaRexOrder(order, opData);
                // Each handler is removed before it is added, so every event on the new tile has
                // its handler attached exactly once.
                uc.ClickSpecial -= PanelOrder_ClickSpecial;
                uc.ClickSpecial += PanelOrder_ClickSpecial;
                uc.ClickLeftAction -= btnChangeStatus_Click;
                uc.ClickLeftAction += btnChangeStatus_Click;
                // Orders with a table other than 0 get note and partner actions; orders with no
                // table or table 0 get the edit action.
                if (!(order.Table is null) && order.Table.ID != 0)
                {
                    uc.ClickAction3 -= btnNote_Click;
                    uc.ClickAction3 += btnNote_Click;
                    uc.ClickAction2 -= btnSelectPartner_Click;
                    uc.ClickAction2 += btnSelectPartner_Click;
                }
                else
                {
                    uc.ClickAction1 -= btnEditOrder_Click;
                    uc.ClickAction1 += btnEditOrder_Click;
                }
                uc.ClickAction4 -= btnKitchenPrint_Click;
                uc.ClickAction4 += btnKitchenPrint_Click;
                flpOrders.Controls.Add(uc);
            }
            flpOrders.ResumeLayout();
        }

        private void PanelOrder_ClickSpecial(object sender, EventArgs e)
        {
            int pos;
            // The first click on a tile whose order differs from opData.Order only moves the list
            // position to it. A click on the order that already matches also opens it through the
            // double-click handler.
            if (!GlobalCommon.CompareObjects(opData.Order, (Order)((Control)sender).Tag))
            {
                // IndexOf returns the index of the existing item, and the position is moved onto it.
                pos = bsOrders.IndexOf((Order)((Control)sender).Tag);
                bsOrders.Position = pos;
            }
            else
            {
                pos = bsOrders.IndexOf((Order)((Control)sender).Tag);
                bsOrders.Position = pos;
                dgvOrders_CellMouseDoubleClick(null, null);
            }
        }

        /// <summary>
        /// Collects the tag values of the checked, visible status checkboxes in flpStatus that have
        /// a tag; boxes that are hidden, unchecked or untagged add nothing.
        /// </summary>
        private void GetActiveStatuses(out List<int> list)
        {
            list = new List<int>();
            foreach (Control control in flpStatus.Controls)
            {
                if (control is CheckBox && control.Visible && control.Tag != null)
                {
                    CheckBox checkBox = (CheckBox)control;
                    if (checkBox.Checked)
                    {
                        // The End1 box also adds End2, so one box covers both statuses.
                        if (checkBox.Tag.ToString().Equals(((int)EOrderStatus.End1).ToString()))
                            list.Add((int)EOrderStatus.End2);
                        // In FrontMode 3 and 1 the Created box also adds Active, so active orders
                        // appear with new ones.
                        if (checkBox.Tag.ToString().Equals(((int)EOrderStatus.Created).ToString()) &&
                            CurrentSettings_v2.FrontMode == 3)
                            list.Add((int)EOrderStatus.Active);
                        if (checkBox.Tag.ToString().Equals(((int)EOrderStatus.Created).ToString()) &&
                            CurrentSettings_v2.FrontMode == 1)
                            list.Add((int)EOrderStatus.Active);
                        // The box's own tag is added after any extra statuses.
                        list.Add(checkBox.Tag.ToString().ToInt(false));
                    }
                }
            }
        }

        private void btnOrdersGoods_Click(object sender, EventArgs e)
        {
            // The report form is shown modally and disposed when it closes.
            using (FReports form = new FReports(opData))
            {
                form.ShowDialog(this);
            }
        }

        private void btnOpenOrders_Click(object sender, EventArgs e)
        {
            OpenOrdersSpecial();
        }

        private async void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // Text changes while the search box is hidden are ignored.
            if (!tbSearch.Visible) return;
            // Fast search runs only when FastSearchGoodFront is above 1.
            if (CurrentSettings_v2.FastSearchGoodFront <= 1) return;
            // A barcode match ends the search here; otherwise the quick-search buttons and the
            // list are both rebuilt.
            if (await SearchByBarcodeAsync(sender))
            {
                return;
            }
            CreateFastSearchWithButtons();
            CreateFastSearchWithList();
        }
    }
}
