/*
 * Handles the shop front form's buttons, grid events and the modal dialogs they open, and most
 * handlers simply pass control to other members of the partial class. The dialog methods share a
 * pattern: they check FrontMode and access, dim the form with GetDarkPanel, show an FSelectButton
 * or another modal form, and apply the result, calling HideDarkPanel on each return after the
 * panel is shown. The ready-dish flow starts in OpenOrderDone. It gathers cook details that pass
 * IsDishReadyForIssue from the orders in bsOrders and captions them with ReadyDishCaption and
 * FormatReadyQty. It marks the chosen originals and their modifiers through MarkDishIssued, then
 * recounts ready dishes to show or hide btnOrderDone. Quick-access goods come from two places,
 * LoadFastGoods (saved IDs) and flpFastGoods_Click (edit mode), and both build their buttons
 * through AddFastGoodButton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.UI.Components;
using LormeVan.BusinesLogic;
using LormeVan.Modules.FrontOffice;
using LormeVan.Resources;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        #region Диалоговые формы

        /// <summary>
        /// Открытие формы выбора пользователя
        /// </summary>
        /// <returns>Сотрудник выбран</returns>
        private bool OpenSelectedUser()
        {
            // In any FrontMode other than 1 no consultant is chosen, yet the method returns true,
            // so callers go on as if the selection succeeded.
            if (CurrentSettings_v2.FrontMode != 1) return true;
            // A denied access check returns before GetDarkPanel, so there is no dark panel to hide
            // on this path.
            if (!Front.CheckAccessClient(this, "EmployeeFront")) return false;

            GetDarkPanel();
            using (FSelectButton fSelectUser = new FSelectButton(1))
            {
                if (fSelectUser.ShowDialog(this) != DialogResult.OK)
                {
                    HideDarkPanel();
                    return false;
                }
                // If the dialog's isSelected flag is false and a position is current, the employee
                // is assigned to that one position. Otherwise opData gets the employee for the
                // whole operation, and the label caption differs between the two cases.
                Operation op = (Operation)bsCurrentOperation.Current;
                if (!fSelectUser.isSelected && op != null)
                {
                    op.Employee = TeltaRexData.Users.FirstOrDefault(u => u.ID == fSelectUser.recordID);
                    lblEmployee.Text = Lang.КонсультантКТовару + ": " + op.Employee.DisplayName;
                }
                else
                {
                    opData.Employee = TeltaRexData.Users.FirstOrDefault(u => u.ID == fSelectUser.recordID);
                    lblEmployee.Text = Lang.Консультант + ": " + opData.Employee.DisplayName;
                }
                // The updated operation and its current position are passed to
                // DeferReceipt.SetDeferReceipt before the search box is cleared and the label is
                // shown.
                DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);
                tbSearch.Text = string.Empty;
                if (!lblEmployee.Visible) lblEmployee.Visible = true;
                HideDarkPanel();
                return true;
            }
        }

        /// <summary>
        /// Открытие списка отложенных чеков (версия 2)
        /// </summary>
        private void OpenDeferReceipts_v2()
        {
            if (CurrentSettings_v2.FrontMode != 1) return;
            if (!Front.CheckAccessClient(this, "OpenDeferReceipts")) return;
            Point p;
            int width;
            int height;
            // FormPosition supplies the location and size that the selector form gets below, so
            // the list opens over the area it computes.
            FormPosition(out p, out width, out height);
            GetDarkPanel();
            // The current receipt is handed to SetDeferReceipt before DeferReceipt.All is read, so
            // the list is built after that call.
            DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);

            BindingSource bsDeferReceipts = new BindingSource();
            // Deferred receipts are listed newest first by DateTimeReceipt, and ToList takes a
            // snapshot for the binding source.
            bsDeferReceipts.DataSource = DeferReceipt.All.OrderByDescending(d => d.DateTimeReceipt).ToList();
            using (FSelectButton fSelectRec = new FSelectButton(bsDeferReceipts, 2, EBlockingTable.Show, ""))
            {
                fSelectRec.Location = p;
                fSelectRec.Width = width;
                fSelectRec.Height = height;
                if (fSelectRec.ShowDialog(this) != DialogResult.OK)
                {
                    HideDarkPanel();
                    return;
                }

                // The current positions are cleared before either branch runs, so a new receipt
                // starts empty and a loaded deferred receipt does not mix with the old rows.
                bsCurrentOperation.Clear();
                if (fSelectRec.isNewReceipt)
                {
                    DeferReceipt.Current = null;
                    ApplicationLog.Add(AppLogs.MessageLog(Lang.ЧекПереведенВОтложенные, ELogStatus.Information, false));
                    // When a new receipt is chosen, DeferReceipt.Current is dropped and
                    // ClearOperation is called with the Сбор path.
                    ClearOperation("", true, EDeferReceiptPath.Сбор);
                }
                else
                {
                    DeferReceipt.Current = fSelectRec.deferReceipt;
                    // The partner is looked up by the receipt's PartnerID, and FirstOrDefault
                    // yields null when no partner matches. That value is passed to LoadPartner as
                    // it is.
                    Partner_v3 partner = TeltaRexData.Partners.FirstOrDefault(x => x.ID == DeferReceipt.Current.PartnerID);
                    LoadPartner(partner);
                    FillDataReceipt(DeferReceipt.Current);
                    ApplicationLog.Add(Lang.ЗагруженыТоварыИзОтложенногоЧека);
                }
                // CheckRow(null, false) runs after both branches, whether a receipt was loaded or
                // a new one started.
                CheckRow(null, false);
            }
            HideDarkPanel();
        }

        /// <summary>
        /// Блюдо готово к выдаче
        /// </summary>
        private static bool IsDishReadyForIssue(OrderDetails details)
        {
            // Only top-level dishes qualify. Rows with a non-zero ReferenceID are modifiers linked
            // to a parent dish's ID, as ReadyDishCaption and OpenOrderDone use them. A null detail
            // or a Status other than 5 gives false.
            return details != null && details.ReferenceID == 0 && details.Status == 5;
        }

        /// <summary>
        /// Отметка блюда как выданного
        /// </summary>
        private static void MarkDishIssued(OrderDetails details)
        {
            // The status is changed in memory first, and UpdateStatus is then called on the same
            // detail.
            details.Status = 6;
            details.UpdateStatus();
        }

        /// <summary>
        /// Текст кнопки готового блюда
        /// </summary>
        private static string ReadyDishCaption(Order order, OrderDetails dish)
        {
            // SecondNumber is preferred when it is non-zero, otherwise DocNumber is used. For
            // example, SecondNumber 0 and DocNumber 42 give "42".
            string number = order.SecondNumber != 0 ? order.SecondNumber.ToString() : order.DocNumber.ToString();
            // A null Address is replaced with an empty string on the order object itself, not on a
            // copy.
            if (order.Address == null) order.Address = string.Empty;
            string table = order.TableSpecialName;
            // The first line holds the number and table name, and the second holds the formatted
            // quantity and dish name, with an empty string standing in for a null name.
            List<string> lines = new List<string>
            {
                number + "  " + table,
                FormatReadyQty(dish.Quantity) + "  " + (dish.DisplayName ?? string.Empty)
            };
            List<string> extras = new List<string>();
            if (order.CookDetails != null)
            {
                // Modifiers are the rows that reference this dish and have a non-zero Status. They
                // are ordered by ID so the caption lists them in a stable order.
                foreach (OrderDetails modifier in order.CookDetails.Where(x => x.ReferenceID == dish.ID && x.Status != 0).OrderBy(x => x.ID))
                {
                    string modifierText = modifier.DisplayName ?? string.Empty;
                    // A quantity prefix is added only when it is neither 0 nor 1. For example,
                    // quantity 2 of "Sauce" gives "2 Sauce", while quantity 1 gives just "Sauce".
                    if (modifier.Quantity != 0m && modifier.Quantity != 1m)
                        modifierText = FormatReadyQty(modifier.Quantity) + " " + modifierText;
                    if (!string.IsNullOrWhiteSpace(modifier.Note))
                        modifierText = string.IsNullOrWhiteSpace(modifierText) ? modifier.Note.Trim() : modifierText + " (" + modifier.Note.Trim() + ")";
                    if (!string.IsNullOrWhiteSpace(modifierText)) extras.Add(modifierText);
                }
            }
            if (!string.IsNullOrWhiteSpace(dish.Note)) extras.Add(dish.Note.Trim());
            // All modifier texts and the dish note form one comma-separated third line, and the
            // caption lines are joined with "\n". A result looks like "12  T5\n2  Soup\nBread, no
            // salt".
            if (extras.Count > 0) lines.Add(string.Join(", ", extras));
            return string.Join("\n", lines);
        }

        /// <summary>
        /// Форматирование количества готового блюда
        /// </summary>
        private static string FormatReadyQty(decimal quantity)
        {
            // Whole quantities print with no decimals, so 2.000m gives "2". Other quantities use
            // "0.###", which drops trailing zeros and rounds to three places: 0.250m gives "0.25"
            // and 1.23456m gives "1.235".
            if (quantity == decimal.Truncate(quantity)) return decimal.Truncate(quantity).ToString("0");
            return quantity.ToString("0.###");
        }

        /// <summary>
        /// Открытие формы "Готовый заказ"
        /// </summary>
        private bool OpenOrderDone()
        {
            // Unlike the other dialogs, this one is skipped when FrontMode is 1, and it still
            // returns true.
            if (CurrentSettings_v2.FrontMode == 1) return true;
            Point p;
            int width;
            int height;
            FormPosition(out p, out width, out height);
            GetDarkPanel();

            TeltaRexBindingList<OrderDetails> list = new TeltaRexBindingList<OrderDetails>();
            foreach (Order order in bsOrders)
            {
                // Orders with Status 0 or 5, or with no cook details, add nothing to the pick
                // list.
                if (order.Status == 0 || order.Status == 5 || order.CookDetails == null) continue;

                foreach (OrderDetails od in order.CookDetails)
                {
                        if (IsDishReadyForIssue(od))
                        {
                        // The list holds new OrderDetails copies that carry the ID, OrderID and
                        // the built caption. The real details are changed only after selection,
                        // when they are found again by those IDs.
                        list.Add(new OrderDetails
                        {
                            ID = od.ID,
                            OrderID = od.OrderID,
                            Status = od.Status,
                                ReferenceID = 0,
                                DisplayName = ReadyDishCaption(order, od)
                        });
                    }
                }
            }
            using (FSelectButton fSelectRec = new FSelectButton(list))
            {
                if (fSelectRec.ShowDialog(this) != DialogResult.OK)
                {
                    HideDarkPanel();
                    return false;
                }
                // A null selection list leaves every detail untouched, but the count below still
                // runs.
                List<OrderDetails> lstSelectOrderDetails = fSelectRec.orderDetails;
                if (lstSelectOrderDetails != null)
                {
                    foreach (OrderDetails item in lstSelectOrderDetails)
                    {
                        // The order is found in the BindingList behind bsOrders by OrderID, and
                        // the dish is then found inside it by ID. A missing order or dish is
                        // skipped.
                        Order findOrder = ((BindingList<Order>)bsOrders.DataSource).FirstOrDefault(x => x.ID == item.OrderID);
                        
                        if (findOrder?.CookDetails != null)
                        {
                            OrderDetails od = findOrder.CookDetails.FirstOrDefault(x => x.ID == item.ID);
                            
                            if (od != null)
                            {
                                MarkDishIssued(od);

                                // Every modifier that references the issued dish is marked too,
                                // except those with Status 0 or already at 6.
                                foreach (OrderDetails odCook in findOrder.CookDetails.Where(x => x.ReferenceID == od.ID))
                                {
                                    if (odCook.Status != 0 && odCook.Status != 6)
                                    {
                                        MarkDishIssued(odCook);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The recount covers every order with cook details, without the Status 0 and 5
            // exclusions used when building the list.
            int countOrderDone = 0;
            foreach (Order order in bsOrders)
            {
                if (order.CookDetails == null) continue;
                foreach (OrderDetails item in order.CookDetails)
                {
                        if (IsDishReadyForIssue(item)) countOrderDone++;
                }
            }
            // BeginInvoke queues the visibility change on the button's UI thread. The button stays
            // visible only while at least one ready dish remains.
            btnOrderDone.BeginInvoke(new Action(() =>
                                            {
                                                btnOrderDone.Visible = countOrderDone > 0;
                                            }));
            HideDarkPanel();
            return true;
        }

        #endregion

        #region Event

        private void btnOrderNote_Click(object sender, EventArgs e)
        {
            OpenNote(ENoteType.Order);
        }

        /// <summary>
        /// Добавление номерации
        /// </summary>
        private void dgvOperation_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // When called off the UI thread, the numbering is posted to the grid's thread.
            // Otherwise it runs at once.
            if (dgvOperation.InvokeRequired)
            {
                dgvOperation.BeginInvoke(new Action(() => DataGridViewPrePaint(e.RowIndex)));
                return;
            }
            DataGridViewPrePaint(e.RowIndex);
        }
        private void DataGridViewPrePaint(int rowIndex)
        {
            object headerValue = dgvOperation.Rows[rowIndex].HeaderCell.Value;
            // Row headers show a 1-based number, so row index 0 shows "1". The value is written
            // only when the stored header differs.
            if (headerValue == null || !headerValue.Equals((rowIndex + 1).ToString()))
            {
                dgvOperation.Rows[rowIndex].HeaderCell.Value = (rowIndex + 1).ToString();
            }
        }

        /// <summary>
        /// Диалоговые окна в работе кассового аппарата
        /// </summary>
        private void OpData_ChangeResponse(Object sender, OperationEventArgs e)
        {
            // The device response code picks the dialog to show. Answers go back to the sender
            // through e.IsResult, and codes not listed here leave e unchanged.
            switch ((EResponseCodeDevice)e.ResponseCode)
            {
                case EResponseCodeDevice.Message:
                    UI.MessageFront.Show(e.Response, "", "", "Понятно", "");
                    break;
                case EResponseCodeDevice.BoolFalse:
                    e.IsResult = UI.MessageFront.ShowBool(e.Response, "", Lang.Да, "", "Отмена");
                    break;
                case EResponseCodeDevice.Access_CashRegister:
                    // For the cash register access case, e.Response is passed as the access right
                    // to check, with the extra argument 1.
                    e.IsResult = Front.CheckAccessClient(this, e.Response, 1);
                    break;
                case EResponseCodeDevice.FrontCancelOperation:
                    e.IsResult = UI.MessageFront.ShowBool(e.Response, "Выберите метод возврата", Lang.Возврат, "", Lang.ОтменаОперации);
                    break;
                case EResponseCodeDevice.FrontDisplay:
                    RequestDisplayQR(e.Response);
                    break;
                case EResponseCodeDevice.GetTransactionNumber:
                    // The entered transaction number is stored on data.opData and the result is
                    // set to true. Cancelling the dialog sets the result to false.
                    using (FRefundClient fRec = new FRefundClient("Введите номер транзакции (RRN или URN)"))
                    {
                        if (fRec.ShowDialog() == DialogResult.OK)
                        {
                            data.opData.TransactionNumber = fRec.ReceiptNumberRefund;
                            e.IsResult = true;
                            return;
                        }
                        e.IsResult = false;
                    }
                    break;
            }
        }

        /// <see cref="TeltaRexMenus.CashRegisterFastPrint"/>
        private async void btnFixedPrint_Click(object sender, EventArgs e)
        {
            // The button press is logged before the awaited fast print starts. The handler is
            // async void, as an event handler must be.
            ApplicationLog.AddRecord(Lang.НажатаКнопкаФиксацияЧека, ELogStatus.Information, "TeltaRex Commerce");
            await CheckFastPrint(null, EPrintingReason.None);
        }
        private void btnDeleteRow_Click(object sender, EventArgs e)
        {
            DeletePosition();
        }
        private void btnRefundClient_Click(object sender, EventArgs e)
        {
            RefundClient();
        }
        private void btnFavourites_Click(object sender, EventArgs e)
        {
            OpenFavourites();
        }
        private void btnDiscountReceipt_Click(object sender, EventArgs e)
        {
            DiscountReceipt();
        }
        private void dgvOrders_Click(object sender, EventArgs e)
        {
            // isCurrentActiveGrid tells which grid was last clicked: true for the orders grid and
            // false for the operation grid.
            isCurrentActiveGrid = true;
        }
        private void dgvOperation_Click(object sender, EventArgs e)
        {
            isCurrentActiveGrid = false;
        }
        private void btnClearOperation_Click(object sender, EventArgs e)
        {
            // tlpMain is re-enabled after the clear action, whatever state that action left it in.
            ActionClearOperation();
            tlpMain.Enabled = true;
        }
        private void btnDocuments_Click(object sender, EventArgs e)
        {
            OpenDocuments("");
        }
        /// <summary>
        /// Контекстное меню настройки грида с заказами
        /// </summary>
        private void dgvOrders_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The orders grid settings menu opens only on a right click in interface-edit mode,
            // and only if cmsOrders exists.
            if (e.Button == MouseButtons.Right)
            {
                if (Front.IsEditInterface)
                {
                    cmsOrders?.Show(Control.MousePosition);
                }
            }
        }

        private void mdNumPad_ClickScale(object sender, EventArgs e)
        {
            ScaleWeightButton();
        }

        private void mdNumPad_ClickQuantityPlus(object sender, EventArgs e)
        {
            // The quantity change is passed as the signed strings "+1" or "-1".
            ChangeQuantity("+1");
        }

        private void mdNumPad_ClickQuantityMinus(object sender, EventArgs e)
        {
            ChangeQuantity("-1");
        }

        /// <summary>
        /// Изменение количества гостей в заказе
        /// </summary>
        private void ChangeGuests()
        {
            // Guest counts are edited only in FrontMode 3, and only for the current order. The
            // entry dialog starts from the table's current Guests value.
            if (CurrentSettings_v2.FrontMode != 3) return;
            Order currentOrder = (Order)bsOrders.Current;
            if (currentOrder == null) return;
            using (UI.FCheckPrice FChPr = new UI.FCheckPrice(ETypeEnterValue.Quantity, true, "", null, 0, (decimal)currentOrder.Table.Guests))
            {
                if (FChPr.ShowDialog() == DialogResult.OK)
                {
                    // The new value is converted to a byte before Order.UpdateGuests stores it.
                    Order.UpdateGuests(currentOrder, Convert.ToByte(FChPr.NewValue));
                }
            }
        }
        private void btnEmployee_Click(object sender, EventArgs e)
        {
            // The same button edits guests in FrontMode 3 and opens the employee selector in every
            // other mode.
            if (CurrentSettings_v2.FrontMode == 3)
            {
                ChangeGuests();
                return;
            }

            OpenSelectedUser();
        }
        private void btnDeferReceipts_Click(object sender, EventArgs e)
        {
            OpenDeferReceipts_v2();
        }
        private void btnGoodReceipt_Click(object sender, EventArgs e)
        {
            if (!Front.CheckAccessClient(this, "GoodReceiptFront")) return;
            PrintGoodReceipt(true);
        }
        private void btnNote_Click(object sender, EventArgs e)
        {
            OpenNote();
        }
        private void btnOrderDone_Click(object sender, EventArgs e)
        {
            OpenOrderDone();
        }
        /// <summary>
        /// Добавление кнопок определенных товаров в быстрый доступ
        /// </summary>
        private void flpFastGoods_Click(object sender, EventArgs e)
        {
            // Clicking the quick-goods panel does something only in interface-edit mode.
            if (!Front.IsEditInterface) return;

            using (UI.FDictionary fDict = new UI.FDictionary("", "", false)
            {
                TypeData = 2,
                PriceGroupID = opData.PriceGroupID,
                TypeChange = 5,
                ObjectID = opData.Object.ID,
                TopMost = true
            })
            {
                // The dictionary dialog is shown inside BarcodeInput_v2's delivery scope for that
                // form. The scope ends when the dialog closes, before any buttons are added.
                using (DeviceManager.BarcodeInput_v2.BarcodeInput_v2.EnterDeliveryScope(fDict))
                {
                    if (fDict.ShowDialog(this) != DialogResult.OK) return;
                }

                // A cancelled dialog or an empty selection adds no buttons.
                if (fDict.selectedItems == null || fDict.selectedItems.Count == 0) return;

                // LayoutEngine пересчитывается после добавления каждой кнопки.
                // SuspendLayout обновляет список одним шагом.
                flpFastGoods.SuspendLayout();
                foreach (IDictionary_v2 item in fDict.selectedItems)
                {
                    Good_v3 good = (Good_v3)item;
                    AddFastGoodButton(good);
                }
                flpFastGoods.ResumeLayout();
            }
        }
        /// <summary>
        /// Подгрузка быстрых товаров из конфигурационного файла
        /// </summary>
        private void LoadFastGoods()
        {
            try
            {
                // When no IDs are saved, the method returns before suspending the panel's layout.
                if (serData.FormShopStatic.FastGoods == null || serData.FormShopStatic.FastGoods.Count == 0) return;

                flpFastGoods.SuspendLayout();
                foreach (int ID in serData.FormShopStatic.FastGoods)
                {
                    // IDs that Good_v3.Get cannot resolve, and goods with Status 0, get no button.
                    if (Good_v3.Get(ID, out Good_v3 good))
                    {
                        if (good.Status == 0) continue;

                        AddFastGoodButton(good);
                    }
                }
                flpFastGoods.ResumeLayout();
            }
            catch (Exception ex)
            {
                // Any exception while loading is logged with Information status instead of being
                // rethrown.
                AppLogs.MessageLog(ex, "Method [LoadFastGoods]", ELogStatus.Information, false, true);
            }
        }

        private void AddFastGoodButton(Good_v3 good)
        {
            TeltaRexButton btnGood = new TeltaRexButton()
            {
                ButtonStyle = (TeltaRexButton.EStyleButton)CurrentSettings_v2.GoodButtonStyle,
                Cursor = Cursors.Hand,
                Width = tlpRightPanel.Width == 168 ? tlpRightPanel.Width : tlpRightPanel.Width / 2,
                Height = CurrentSettings_v2.GoodButtonHeight,
                Name = $"FastGoodID{good.ID}",
                Tag = good,
                Visible = true,
                BackColorMain = good.Property.ButtonColor,
                FontMain = good.Property.ButtonFont,
                ForeColorMain = good.Property.ButtonFontColor,
            };
            // The price is always shown as text with two decimals, and the GoodButtonPrice setting
            // controls whether it is visible.
            btnGood.TextInfo = good.PriceOut.ToString("F2");
            btnGood.IsPriceVisible = CurrentSettings_v2.GoodButtonPrice;
            btnGood.ClickSpecial += new EventHandler(btnGood_Click);
            ttMain.SetToolTip(btnGood, good.DisplayName);
            // ShowImageButtonGoodsAndGroups sets the button content. Values 1 and 2 set the text,
            // and values 1 and 3 try the image. With value 3, a good that has no usable image
            // falls back to text. Any other value sets neither text nor image here.
            if (CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 1 || CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 2)
            {
                btnGood.TextMain = good.ButtonText;
            }
            if (CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 1 || CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 3)
            {
                if (good.IsImage)
                {
                    // The form's image field holds the image only for a moment and is reset to
                    // null once the button owns it. A button with an image gets a transparent
                    // background.
                    image = good.GetImage(0);
                    if (image != null)
                    {
                        btnGood.BackColorMain = Color.Transparent;
                        btnGood.ImageButton = image;
                        image = null;
                    }
                    else btnGood.TextMain = good.ButtonText;
                }
                else btnGood.TextMain = good.ButtonText;
            }
            flpFastGoods.Controls.Add(btnGood);
        }

        private void btnReports_Click(object sender, EventArgs e)
        {
            OpenReports();
        }
        private void btnOpenDrawer_Click(object sender, EventArgs e)
        {
            ActionOpenDrawer();
        }
        private void btnApplyLoyalitySystem_Click(object sender, EventArgs e)
        {
            ViewLoyalitySystem();
        }

        /// <summary>
        /// Отобразить все подходящие ценовые правила для товаров (и применить их) либо отменить их.
        /// </summary>
        private void ViewLoyalitySystem()
        {
            // This works as a toggle. If rules are shown, they are cancelled, the rows are
            // rechecked and the label is cleared. Otherwise the rules are applied and the names
            // they collect fill the label, if any were collected.
            if (IsVisiblePriceRules)
            {
                CancelPricesRules();
                CheckRow(null, false);
                lblInfoPriceRules.Text = string.Empty;
            }
            else
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                ApplyPricesRules(false, sb);
                if (sb.Length > 0)
                    lblInfoPriceRules.Text = $"{Lang.ПримененыПравила}: {sb.ToString()}";
                // After the rules are applied, the customer display shows the new total with two
                // decimals.
                DeviceManager.DeviceDisplay.RequestDisplayClient(Lang.Итого + string.Format(": {0:F2}", opData.TotalSum), "");
            }
        }

        private void OpenKeyboard()
        {
            try
            {
                // With an external keyboard configured, running FreeVK processes are killed before
                // a new one is started, so only the new instance is left.
                if (CurrentSettings_v2.ToSetting("ExternalKeyboard", null))
                {
                    System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("FreeVK");
                    foreach (var process in processes)
                    {
                        process.Kill();
                    }
                    System.Diagnostics.Process.Start("FreeVK.exe");
                }
                else
                {
                    // The built-in keyboard is toggled by collapsing grid row 2 to 0 percent, or
                    // by restoring it to the KeyboardSize setting.
                    if (mdkMain.Visible)
                    {
                        mdkMain.Visible = false;
                        tlpGrid.RowStyles[2].SizeType = SizeType.Percent;
                        tlpGrid.RowStyles[2].Height = 0F;
                    }
                    else
                    {
                        mdkMain.Visible = true;
                        tlpGrid.RowStyles[2].SizeType = SizeType.Percent;
                        tlpGrid.RowStyles[2].Height = CurrentSettings_v2.ToSetting("KeyboardSize", null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Keyboard errors are logged with Error status and are not written to the log
                // file.
                AppLogs.MessageLog(ex, Lang.ВызовЭкраннойКлавиатуры, ELogStatus.Error, false, writeLogFile: false);
            }
        }

        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            OpenKeyboard();
        }
        private void btnOpenSets_Click(object sender, EventArgs e)
        {
            OpenSets();
        }
        private void btnEditOrder_Click(object sender, EventArgs e)
        {
            EditOrderOnDelivery();
        }
        #endregion

    }
}
