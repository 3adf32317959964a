/*
 * Adds goods to the current front-office operation and handles the shop form's layout, paging
 * buttons and customer display. SearchGood_v2 resolves the typed or scanned text to an Item,
 * handles a miss through the not-found setting, and runs group and mark checks. It then calls
 * CheckMarkPrice and EnterQuantity before handing the item to SelectGood_v2. AddItemInOperation
 * appends a row through AddRowOperation and fills the current row of bsCurrentOperation from the
 * item, finishing with the VAT and total sums. CheckDiscount and CheckPriceOut share one rule for
 * locked goods groups, and SelectGoodAtGame starts a timed service on a club order.
 */
using LormeVan.BusinesLogic;
using LormeVan.Modules.FrontOffice;
using LormeVan.UI;
using LormeVan.UI.Components;
using EModes = LormeVan.BusinesLogic.CurrentSettings_v2.EFrontMode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;



namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        #region Private methods

        #region ConfirmLastStartDate

        /// <summary>
        /// Builds a warning from the template, with the last start as a full date-time (format G)
        /// when hasTime is set and as a short date otherwise, and the current moment always as G.
        /// It logs the warning, then returns the answer from the two-button front dialog.
        /// </summary>
        private static bool ConfirmLastStartDate(string template, DateTime lastStart, DateTime dateNow, bool hasTime)
        {
            #region var

            string lastPart = hasTime ? lastStart.ToString(@"G") : lastStart.ToShortDateString();

            string title = string.Format(template, lastPart, dateNow.ToString(@"G"));
            // The text returned by AppLogs.MessageLog is the text that is written to the
            // application log and shown in the dialog.
            string message = AppLogs.MessageLog(title, ELogStatus.Warning);
            ApplicationLog.AddRecord(message, ELogStatus.Warning);

            #endregion

            return
                MessageFront.ShowBool(
                    string.Format(Resources.Lang.ДатаКорректная, message),
                    @"",
                    @"Корректная", @"",
                    Resources.Lang.CloseShop);
        }

        #endregion

        #region ShowSecondDisplay

        /// <summary>
        /// Places this form and the customer display form on separate screens once per form
        /// lifetime, and only when the second-monitor setting is on.
        /// </summary>
        private void ShowSecondDisplay()
        {
            try
            {
                if (CurrentSettings_v2.SecondMonitor == false) return;
                if (isFirstStartDisplay == false) return;

                // The flag is cleared before the screen checks, so a failed check is not retried
                // on later layout passes.
                isFirstStartDisplay = false;

                int displayIndex = CurrentSettings_v2.MonitorIndex;

                Screen[] screens = Screen.AllScreens;

                if (screens.Length <= 1)
                {
                    AppLogs.MessageLog(Resources.Lang.НеВозможноИспользоватьВторойМониторКакДисплейПокупателяДоступенТолько1Монитор, ELogStatus.Warning);
                    return;
                }


                if (displayIndex >= screens.Length) // если индекса нет в массиве, то выходим
                {
                    AppLogs.MessageLog(string.Format(Resources.Lang.МониторСУказаннымИндексомНеНайденИлиНеДоступен, displayIndex), ELogStatus.Warning);
                    return;
                }

                // The shop form takes the screen the display does not use: with MonitorIndex 0 it
                // goes to screen 1, and with MonitorIndex 2 on three screens it goes to screen 0.
                int mainIndex = CurrentSettings_v2.MonitorIndex == 0 ? 1 : 0; // List Maximized double screen


                // нужно сначала перейти в WindowState.Normal
                if (CurrentSettings_v2.WindowStateShop == true)
                {
                    WindowState = FormWindowState.Normal;
                    Left = screens[mainIndex].Bounds.Left;
                    Top = screens[mainIndex].Bounds.Top;

                    // Maximizing after the move makes the form fill the chosen screen instead of
                    // the one it was on.
                    WindowState = FormWindowState.Maximized;

                }

                // The display shares bsCurrentOperation and opData with this form and is placed
                // borderless at the top-left corner of the configured screen.
                fDisplayClient = new FDisplayClient(bsCurrentOperation, opData)
                {
                    FormBorderStyle = FormBorderStyle.None,
                    Left = screens[displayIndex].Bounds.Left,
                    Top = screens[displayIndex].Bounds.Top,
                    StartPosition = FormStartPosition.Manual,
                };
                fDisplayClient.Show();
            }
            catch (Exception exc)
            {
                // Any failure while positioning is only logged, so layout continues without a
                // customer display.
                AppLogs.MessageLog(exc);
            }
        }

        #endregion

        /// <summary>
        /// Sets the height of row 3 of the left panel from the panel width: over 600 pixels gives
        /// 24, 401 to 600 gives 48, and 400 or less gives 56. A narrower panel therefore gets a
        /// taller row.
        /// </summary>
        private void AreaAdvLeftPanel()
        {
            int pnlWidth = tlpLeftPanel.Width;

            if (pnlWidth > 400 && pnlWidth <= 600)
                tlpLeftPanel.RowStyles[3].Height = 48;
            else if (pnlWidth <= 400)
                tlpLeftPanel.RowStyles[3].Height = 56;
            else
                tlpLeftPanel.RowStyles[3].Height = 24;
        }

        /// <summary>
        /// Runs on every layout pass, so each step here must tolerate repeated calls.
        /// ShowSecondDisplay guards itself with isFirstStartDisplay for that reason.
        /// </summary>
        private void FShopStatic_Layout(object sender, LayoutEventArgs e)
        {
            

            AreaAdvLeftPanel();

            AreaTopButtons();
            
            // In the graphic style, one favourites button is shown for a single group column, and
            // the other button is shown when there are several columns.
            if (CurrentSettings_v2.VisualStyleFront == (int) EScreenStyle.Graph)
            {
                if (CurrentSettings_v2.GroupColumnsCount <= 1)
                    btnFavourites.Visible = true;
                else
                    btnFavourites2.Visible = true;
            }

            ShowSecondDisplay();
        }

        private void btnGroupUp_Click(object sender, EventArgs e)
        {
            // One page is the panel height rounded down to whole button heights. For example, a
            // 500-pixel panel with 80-pixel buttons pages by 480 pixels, so no button is left
            // half-shown at the edge.
            int CountRows = Convert.ToInt32(Math.Floor(Convert.ToDecimal(flpGoodsGroups.Height / CurrentSettings_v2.GroupGoodButtonHeight)) * CurrentSettings_v2.GroupGoodButtonHeight);
            int ScrollPos = flpGoodsGroups.VerticalScroll.Value - CountRows;
            flpGoodsGroups.AutoScrollPosition = new System.Drawing.Point(0, ScrollPos);
            flpGoodsGroups.Invalidate();
        }

        private void btnGoodDown_Click(object sender, EventArgs e)
        {
            int CountRows = Convert.ToInt32(Math.Floor(Convert.ToDecimal(flpGoods.Height / CurrentSettings_v2.GoodButtonHeight)) * CurrentSettings_v2.GoodButtonHeight);
            // Scrolls the goods panel down by one page of whole button rows, measured with the
            // goods button height instead of the group button height.
            int ScrollPos = flpGoods.VerticalScroll.Value + CountRows;
            flpGoods.AutoScrollPosition = new System.Drawing.Point(0, ScrollPos);
            flpGoods.Invalidate();
        }

        private void btnGoodUp_Click(object sender, EventArgs e)
        {
            int CountRows = Convert.ToInt32(Math.Floor(Convert.ToDecimal(flpGoods.Height / CurrentSettings_v2.GoodButtonHeight)) * CurrentSettings_v2.GoodButtonHeight);
            // Same page step as btnGoodDown_Click, subtracted to scroll the goods panel up.
            int ScrollPos = flpGoods.VerticalScroll.Value - CountRows;
            flpGoods.AutoScrollPosition = new System.Drawing.Point(0, ScrollPos);
            flpGoods.Invalidate();
        }

        #endregion

        #region Components

        #region CheckDiscount

        /// <summary>
        /// Returns the discount to apply to an operation row, or 0 when its goods group may not
        /// have its price changed.
        /// </summary>
        private decimal CheckDiscount(Operation op, Item item, decimal currentDiscount = 0)
        {
            // In second-hand mode the passed discount is discarded and replaced by the
            // discountItem value. That value is taken by the item's attribute expiration date when
            // an additional discount applies and an item is given.
            if (CurrentSettings_v2.IsSecondHand)
            {
                if (discountItem.IsAdditionalDiscount && item != null)
                    currentDiscount = discountItem.GetGoodDiscount(item.Attribute.ExpirationDate);
                else
                    currentDiscount = discountItem.CurrentDiscount;
            }

            // The larger of the partner discount and the current one wins, and a tie keeps the
            // partner discount. For example, 5 and 10 give 10.
            currentDiscount = opData.Partner.Discount >= currentDiscount ? opData.Partner.Discount : currentDiscount;

            if (CurrentSettings_v2.IsCommonGoodsGroupSettings == true)
            {
                // With common group settings, the lock comes from the group's
                // IsNotAllowedChangePrice flag.
                if (goodsGroups.Any(g => g.ID == op.GroupID && g.IsNotAllowedChangePrice))
                    return 0;
            }
            else
            {
                // Otherwise the lock comes from a comma-separated list of group IDs compared as
                // exact text, so a space around a comma keeps that ID from matching.
                string[] goodGroupsArray = CurrentSettings_v2.GoodsGroupsChangePrice.Split(',');
                foreach (string s in goodGroupsArray)
                {
                    if (s == op.GroupID.ToString()) return 0;
                }
            }


            return currentDiscount;
        }

        #endregion

        #region CheckPriceOut

        /// <summary>
        /// This follows the same group rules as CheckDiscount. A group that is locked keeps the
        /// operation's own PriceOut, and any other group takes discountItem.PriceDay.
        /// </summary>
        private decimal CheckPriceOut(Operation op)
        {
            if (CurrentSettings_v2.IsCommonGoodsGroupSettings == true)
            {
                if (goodsGroups.Any(g => g.ID == op.GroupID && g.IsNotAllowedChangePrice))
                    return op.PriceOut;
            }
            else
            {
                string[] goodGroupsArray = CurrentSettings_v2.GoodsGroupsChangePrice.Split(',');
                foreach (string s in goodGroupsArray)
                {
                    if (s == op.GroupID.ToString()) return op.PriceOut;
                }
            }

            return discountItem.PriceDay;
        }

        #endregion

        #region FillComponents

        /// <summary>
        /// Loads the components of the row's good, skipping goods whose ID is 0.
        /// </summary>
        private void FillComponents(Operation op)
        {
            if (op.Good?.ID == 0)
                return;

            op.Good.FillComponents();
        }

        #endregion

        #region SearchGood_v2

        /// <summary>
        /// Resolves search text to a good and adds it to the operation. It returns true only when a
        /// row was added or when the goods dictionary reports success.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> SearchGood_v2(string textSearch)
        {
            // Blank or whitespace text opens the full goods dictionary without a filter.
            if (string.IsNullOrWhiteSpace(textSearch))
                return OpenDictionaryGoods_v2();

            if (!Good_v3.Find(opData, out var item, textSearch))
            {
                // When opData records that a scanned mark was rejected, the search ends quietly,
                // with no not-found log or prompt.
                if (opData.UsedMarkRejected)
                    return false;

                ApplicationLog.Add(Resources.Lang.ТоварНеНайденПоЗначению0, textSearch);

                // The parse result is only used as a numeric check: text that is not a number
                // leaves 0. For example, "ABC" yields 0 and is refused, while an all-digit code
                // yields a positive value and goes to the barcode service.
                long.TryParse(textSearch, out var isBarcode);

                switch ((EOptionForNotFindGood)CurrentSettings_v2.MessageNotFindGood)
                {
                    case EOptionForNotFindGood.ShowApiCreate:
                        if (isBarcode <= 0)
                        {
                            opData.SetResponse(Resources.Lang.ТоварНеНайден, 1);
                            return false;
                        }

                        var barcodeInfo = await BusinesLogic.API.BarcodeService.GetAsync(textSearch);
                        // Offers the names of all returned items when there are any, otherwise the
                        // single returned name, and one empty name when the service gave no
                        // result.
                        var names = barcodeInfo.IsResult
                            ? (barcodeInfo.Items.Count > 0 ? barcodeInfo.Items.Select(s => s.Name).ToArray() : new[] { barcodeInfo.Name ?? string.Empty })
                            : new[] { string.Empty };

                        // Search focus is released before the modal dialog opens.
                        ReleaseSearchFocusForModal();
                        using (var f = new FCreateGood(names, textSearch, barcodeInfo.IsResult && barcodeInfo.IsMarked, barcodeInfo.IsResult ? barcodeInfo.Ntin : null))
                        {
                            // The barcode input scope opened for the dialog is disposed as soon as
                            // the dialog closes, before the good is copied out.
                            using (DeviceManager.BarcodeInput_v2.BarcodeInput_v2.EnterDeliveryScope(f))
                            {
                                if (f.ShowDialog(this) != DialogResult.OK)
                                    return false;
                            }

                            // The good created in the dialog becomes the found item's good, and
                            // the method carries on with the same checks as a direct hit.
                            item.Good = f.good;
                        }

                        break;

                    case EOptionForNotFindGood.ShowDictionary:
                        return OpenDictionaryGoods_v2(textSearch);

                    case EOptionForNotFindGood.Skip:
                        return false;
                }
            }

            // A match may still ask for the dictionary, for example when several goods fit; the
            // search text is then passed along as the filter.
            if (item.IsOpenDictionary)
                return OpenDictionaryGoods_v2(textSearch);

            // A good whose group is not found passes this check, and only a group with
            // IsSearchFront false blocks it.
            var group = TeltaRexData.GoodsGroups.FirstOrDefault(g => g.ID == item.Good?.GroupID);
            if (group != null && !group.IsSearchFront)
            {
                MessageFront.Show(string.Format("Товар из группы [{0}] запрещён к добавлению в операцию через поиск.", group.Name),
                    "", "", "Понятно");
                return false;
            }

            // Mark checks apply only when the search hit a mark: the good must have a marked
            // subtype, and the same mark value may appear only once in the current operation.
            if (item.Mark != null)
            {
                if (item.Good.Property.GoodSubType == EGoodSubType.None)
                {
                    MessageFront.Show(string.Format("Товар [{0}] не указан, как маркируемая продукция и не будет добавлен по марке в операцию.", item.Good.DisplayName),
                        "", "", "Понятно");
                    return false;
                }

                if (methodsOperations.IsExistMarkCurrentOperation(bsCurrentOperation, item.Mark.Value))
                {
                    string error = string.Format(Resources.Lang.ТоварСТакойМаркойУжеПрисутствуетВОперации, item.Mark.Value);
                    MessageFront.Show(error, "", "", "Понятно");
                    ApplicationLog.AddWarning(error);
                    return false;
                }
            }

            // Price and quantity are settled before SelectGood_v2, and a cancelled quantity entry
            // adds nothing.
            CheckMarkPrice(item);

            if (EnterQuantity(item, "") == false)
                return false;

            SelectGood_v2(item, textSearch, true);
            return true;
        }

        #endregion

        #region CheckMarkPrice (ГТД)

        /// <summary>
        /// Sets the item's price from its mark, only for milk, packaged water and ordinary
        /// perfumery codes; other marks and unmarked items keep their price.
        /// </summary>
        private void CheckMarkPrice(Item item)
        {
            if (item.Mark == null) return;

            switch (item.Mark.MarkCodeType)
            {
                case EMarkCodeType.Milk:
                case EMarkCodeType.SetPackagedWater:
                case EMarkCodeType.OrdinaryPerfumery:
                    // The price read from the mark is the fallback for every path below.
                    decimal price = MarkProduction.GetMRC_v2(item.Mark.Value);
                    // ESTMAXMRC always takes the price read from the mark.
                    if (CurrentSettings_v2.MethodSelectPrice == (int)EMethodSelectPrice.ESTMAXMRC)
                    {
                        item.PriceOut = price;
                        return;
                    }

                    // STMAXMRC prefers the shop price for the operation's price group and falls
                    // through to the dialog when that price is missing or 0.
                    if (CurrentSettings_v2.MethodSelectPrice == (int)EMethodSelectPrice.STMAXMRC)
                    {
                        var priceItem = TeltaRexData.Prices.FirstOrDefault(p => p.PriceGroupID == opData.PriceGroupID && p.GoodID == item.Good.ID);
                        decimal shopPrice = priceItem == null ? 0 : priceItem.Price;
                        if (shopPrice > 0)
                        {
                            item.PriceOut = shopPrice;
                            return;
                        }
                    }

                    using (var fPrice = new FCheckPrice(price))
                    {
                        fPrice.ShowDialog(this);
                        // A result of 0 from the dialog keeps the mark price. For example, with a
                        // mark price of 89.90, entering 0 sets 89.90 and entering 75 sets 75.
                        item.PriceOut = fPrice.NewValue == 0 ? price : fPrice.NewValue;
                        return;
                    }
            }
        }

        #endregion

        #region SetPartnerOp

        /// <summary>
        /// Assigns a partner to the operation and shows its name and identity number in the info
        /// label; a null partner changes neither.
        /// </summary>
        private void SetPartnerOp(Operation op, Partner_v3 partner)
        {
            if (partner == null)
                return;

            op.Partner = partner;

            lblInfo.Text = GetInfoText(op.Partner.DisplayName + " " + Resources.Lang.ИНН + ": " + op.Partner.IdentityNumber,
                op.DisplayName, op.PriceOutNotEdit, true);
            
        }

        #endregion

        #region AddItemInOperation

        /// <summary>
        /// Appends a new row to the current operation and fills it from the item, with optional
        /// modifiers and a selling employee.
        /// </summary>
        private void AddItemInOperation(Item item, List<ReceiptModifier> modifiers = null, int employeeID = 0)
        {
            // opData.Rest() runs before any row is added.
            opData.Rest();

            // Sets and subscriptions get a special name, which later replaces the good's names on
            // the row. A set also takes its own price, and a subscription gets a barcode built
            // from its document number and the object code.
            switch ((EGoodType)item.Good.TypeID)
            {
                case EGoodType.GoodsSets:
                    if (item.Set != null)
                    {
                        item.SpecialName = item.Set.Name;
                        item.PriceOut = item.Set.PriceOut;
                    }
                    break;

                case EGoodType.Subscription:
                    if (item.Subscription != null)
                    {
                        item.SpecialName = string.Format("{0}, №{1} ({2:dd.MM.yyyy}-{3:dd.MM.yyyy})", item.Good.PrintName, item.Subscription.DocNumber, item.Subscription.StartDate, item.Subscription.EndDate);
                        int.TryParse(opData.Object.Code, out int officeCode);
                        item.Good.Barcode = GeneratedBarcode.GetSubscription(item.Subscription.DocNumber, opData.Object.Code);
                    }
                    break;
            }

                AddRowOperation(false);

            // The row added by AddRowOperation is expected to be the current one, and if there is
            // none, nothing is filled.
            var op = (Operation)bsCurrentOperation.Current;
            if (op == null) return;

            op.ID = item.ID;

            op.Good = item.Good;
            op.Ratio = item.Ratio;

            op.DisplayName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.DisplayName : item.SpecialName;
            op.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.PrintName : item.SpecialName;
            // With the default employeeID of 0, the row gets whichever user has ID 0, or null if
            // there is none.
            op.Employee = TeltaRexData.Users.FirstOrDefault(u => u.ID == employeeID);

            // Values 0 to 3 choose the printed name from the display or print name, optionally
            // prefixed with the good's code. Any other value keeps the print name set just above,
            // and a special name always wins.
            switch (CurrentSettings_v2.PrintProductNameType)
            {
                case 0:
                    op.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.DisplayName : item.SpecialName;
                    break;
                case 1:
                    op.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.PrintName : item.SpecialName;
                    break;
                case 2:
                    op.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.Code + " " + item.Good.DisplayName : item.SpecialName;
                    break;
                case 3:
                    op.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.Code + " " + item.Good.PrintName : item.SpecialName;
                    break;
            }

            op.GroupID = item.Good.GroupID;
            op.Measure = string.IsNullOrWhiteSpace(item.Measure) ? item.Good.MeasureMain : item.Measure;

            op.Discount = item.Discount;

            op.PriceIn = item.Good.PriceIn;
            op.PriceInNotEdit = item.Good.PriceIn;

            decimal priceAttr = decimal.Zero;
            if (item.Attribute != null)
            {
                op.AttributeID = item.Attribute.ID;
                op.AttributeValue = item.Attribute.Value;
                op.ExpirationDate = item.Attribute.ExpirationDate;

                priceAttr = item.Attribute.PriceOut;
            }

           

            // The unedited price is the attribute price unless that is zero, and both prices are
            // rounded to 2 places away from zero, so 10.005 becomes 10.01.
            op.PriceOutNotEdit = Math.Round(priceAttr == decimal.Zero ? item.PriceOut : priceAttr, 2, MidpointRounding.AwayFromZero);
            op.PriceOut = Math.Round(item.PriceOut, 2, MidpointRounding.AwayFromZero);

            // The weight barcode takes precedence over the ordinary barcode when it is set.
            op.Barcode = string.IsNullOrWhiteSpace(item.Good.BarcodeWeight) ? item.Good.Barcode : item.Good.BarcodeWeight;

            op.Quantity = item.Quantity;
            op.RealQuantity = GoodStore.GetQuantity(opData.store, op.Good.ID, op.AttributeID);

            op.Status = item.Status;
            op.Note = item.Note;

            // The row gets its own list holding the item's marks, so later additions to either
            // list do not show in the other.
            if (item.Marks.Count > 0)
            {
                op.Marks = new List<ItemMark>();
                op.Marks.AddRange(item.Marks);
            }


            #region modifiers

            if (modifiers != null && modifiers.Count > 0)
            {
                // Modifiers whose good cannot be loaded are skipped; the others are priced at
                // their good's own PriceOut with the quantity from the modifier.
                foreach (var modifier in modifiers)
                {
                    if (Good_v3.Get(modifier.GoodID, out Good_v3 goodModifier))
                    {
                        var itemModifier = new Item(goodModifier)
                        {
                            Quantity = modifier.Quantity,
                            PriceOut = goodModifier.PriceOut
                        };

                        op.Modifiers.Add(itemModifier);
                    }
                }
            }

            #endregion

            op.Set = item.Set;
            op.Subscription = item.Subscription;

            op.VatInGroup = item.Good.VAT;
            op.VatOutGroup = item.Good.VAT;
            // A nonzero VAT group on the organization overrides the output VAT of the good, while
            // the input VAT stays the good's.
            if (opData.Organization.VatGroupID != 0)
            {
                var vat = VAT.Get(opData.Organization.VatGroupID);
                op.VatOutGroup = vat;
            }

            // Currency 1 is always used for the row.
            var currency = Currency.FindCurrency(1);
            op.CurrencyID = 1;
            op.CurrencyName = currency.CodeISO;
            op.CurrencyValue = currency.Value;

            // The sums are calculated after every field has been set, so the row's VAT and total
            // include its final prices and quantity; components are loaded last.
            op.VatIn = methodsOperations.CalcVatInSum(bsCurrentOperation);
            op.VatOut = methodsOperations.CalcVatOutSum(bsCurrentOperation);
            op.GoodTotal = methodsOperations.CalcTotalWithDiscount(bsCurrentOperation);

            FillComponents(op);
        }

        /// <summary>
        /// Adds an already built operation as a new row, then fills its group, measure, purchase
        /// prices, barcode, stock, VAT and currency from its good and attribute.
        /// </summary>
        private void AddItemInOperation(Operation op)
        {
            opData.Rest();

            AddRowOperation(false, op);
            var currentOp = (Operation)bsCurrentOperation.Current;

            if (currentOp == null) return;

            op.GroupID = op.Good.GroupID;
            op.Measure = op.Good.MeasureMain;
            op.PriceIn = op.Good.PriceIn;
            op.PriceInNotEdit = op.Good.PriceIn;

            // The good's selling price is used unless an attribute of this good supplies one. The
            // attribute's price for the operation's price group comes first, then the attribute's
            // own PriceOut.
            decimal Price = op.Good.PriceOut;

            if (op.AttributeID > 0)
            {
                var attribute = TeltaRexData.Attributes.FirstOrDefault(a => a.ID == op.AttributeID && a.GoodID == op.Good.ID);

                if (attribute != null)
                {
                    op.Attribute = attribute;
                    op.AttributeValue = attribute.Value;
                    op.ExpirationDate = attribute.ExpirationDate;

                    var price = attribute.Prices?.FirstOrDefault(x => x.PriceGroupID == opData.PriceGroupID);

                    Price = price == null ? attribute.PriceOut : price.Price;
                }
            }

            // Only the unedited price is set here, and the operation's PriceOut stays as passed
            // in.
            op.PriceOutNotEdit = Price;
            op.Barcode = string.IsNullOrWhiteSpace(op.Good.BarcodeWeight) ? op.Good.Barcode : op.Good.BarcodeWeight;
            op.RealQuantity = GoodStore.GetQuantity(opData.store, op.Good.ID, op.AttributeID);

            op.VatInGroup = op.Good.VAT;
            op.VatOutGroup = op.Good.VAT;
            if (opData.Organization.VatGroupID != 0)
            {
                var vat = TeltaRexData.VATs.FirstOrDefault(v => v.ID == opData.Organization.VatGroupID);
                op.VatOutGroup = vat;
            }

            var currency = Currency.FindCurrency(1);
            op.CurrencyID = 1;
            op.CurrencyName = currency.CodeISO;
            op.CurrencyValue = currency.Value;

            op.VatIn = methodsOperations.CalcVatInSum(bsCurrentOperation);
            op.VatOut = methodsOperations.CalcVatOutSum(bsCurrentOperation);
            op.GoodTotal = methodsOperations.CalcTotalWithDiscount(bsCurrentOperation);

            FillComponents(op);
        }

        #endregion

        #region SelectGoodAtGame

        /// <summary>
        /// In club mode, ties the item to the current order and starts a timed service; in any
        /// other mode it allows the item at once.
        /// </summary>
        private bool SelectGoodAtGame(Item item)
        {
            if (CurrentSettings_v2.FrontMode != (int)EModes.NetClub)
                return true;

            if (opData.Order == null)
                return false;

            // Unsubscribing before subscribing leaves exactly one handler attached, however often
            // this runs.
            opData.Order.ChangeStatus -= Order_ChangeStatus;
            opData.Order.ChangeStatus += Order_ChangeStatus;


            #region добавление гостя если еще нет

            // An order not yet saved (ID 0) is first recorded as Reserved with the current time;
            // if saving fails, the item is refused.
            if (opData.Order.ID == 0)
            {
                opData.Order.CreatedDateTime = DateTime.Now;
                opData.Order.Status = (int)OrderStatus.Reserved;

                if (opData.Order.AddOrder() == false)
                {
                    opData.Order.Status = (int)OrderStatus.InCash; // Если заказ не записался, то выставляем К оплате
                    MessageFront.Show(Resources.Lang.УслугаНеДобавленаНеУдалосьОбновитьСостояниеЗаказа);
                    return false;
                }
            }

            #endregion


            // Goods other than services only need the order to exist.
            if (item.Good.TypeID != (int)EGoodType.GoodService)
                return true;

            // Only one service may run per order, so an order that is already active refuses a new
            // one.
            if (opData.Order.Status == (int)OrderStatus.Active || opData.Order.Status == (int)OrderStatus.ActiveWithDocument)
            {
                MessageFront.Show(Resources.Lang.УслугаНеДобавленаРанееДобавленнаяУслугаЕщёАктивна);
                return false;
            }

            // A prepaid rate marks the order active with a document and ends it after Quantity
            // minutes. For example, a quantity of 90 started at 14:00 ends at 15:30, and other
            // rates get no end time here.
            opData.Order.Status = item.Good.Property.RatePrepayment == true ? (int)OrderStatus.ActiveWithDocument : (int)OrderStatus.Active;
            opData.Order.FromDateTime = DateTime.Now;

            if (item.Good.Property.RatePrepayment == true)
                opData.Order.ToDateTime = opData.Order.FromDateTime.AddMinutes(Convert.ToDouble(item.Quantity));

            // The order is saved before the table's controller is switched on through its code.
            opData.Order.Update();

            DeviceManager.ControllerService.OnOff(opData.Order.Table.Code, true, devices);

            ApplicationLog.AddRecord(string.Format(Resources.Lang.ЗапущенаИграДля, item.Good.DisplayName, opData.Order.Table.DisplayName), ELogStatus.Information);

            return true;
        }

        #endregion

        #endregion
    }
}
