/*
 * Builds the front-office goods buttons, shows a group's buttons, and handles clicks on them. It
 * also loads the partner, object, stock and discount text at start-up and sends requests to the
 * customer and QR displays. Buttons are built lazily: ShowHideGoodsButtons builds a group only
 * when its ID is not yet in loadGoods, and both builders add the ID to loadGoods, so a group is
 * built once. Each button holds its Good_v3 in Tag, and btnGood_Click clones that Tag into a new
 * order Item. The builders' stock-based hiding reads opData.store, which LoadParameters fills.
 */
using Krypton.Navigator;
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.DeviceManager;
using LormeVan.Modules;
using LormeVan.Resources;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        private void CreateButtonsGoodMenu(int groupID, bool isFavourites = false)
        {
            // Adding the group ID first marks the group as built, so later calls to
            // ShowHideGoodsButtons skip building it again.
            loadGoods.Add(groupID);
            int count = 0;
            flpGoods.SuspendLayout();
            foreach (MenuPosition curpos in bsMenuPostions)
            {
                if (curpos.MenuGroupID != groupID) continue;
                // GoodCountButtons of -1 means no limit. With a limit of 12, the loop stops at the
                // first matching position found after 12 buttons exist. Hidden buttons count too,
                // because count grows for every button created.
                if ((CurrentSettings_v2.GoodCountButtons != -1) && (CurrentSettings_v2.GoodCountButtons <= count)) break;
                Good_v3 loadgood;
                // Only the menu position's ID is read; the button is built from the good that
                // Good_v3.Get returns.
                if (Good_v3.Get(curpos.ID, out loadgood))
                {
                    // If the good returned by Good_v3.Get already lists a menu group, only this
                    // group's ID is appended and no button is made for this position.
                    if (loadgood.MenuGroupID.Any()) loadgood.MenuGroupID.Add(curpos.MenuGroupID);
                    else
                    {
                        loadgood.MenuGroupID.Add(curpos.MenuGroupID);

                        // The visibility test passes here because the current group ID was just
                        // added to the list. The checks below may still hide the button.
                        TeltaRexButton button = new TeltaRexButton(opData)
                        {
                            ButtonStyle = (TeltaRexButton.EStyleButton)CurrentSettings_v2.GoodButtonStyle,
                            Cursor = System.Windows.Forms.Cursors.Hand,
                            Width = ButtonGoodWidth,
                            Height = CurrentSettings_v2.GoodButtonHeight,
                            Name = String.Format("GoodID{0}", loadgood.ID),
                            Tag = loadgood,
                            Visible = loadgood.MenuGroupID.Any(m => m == groupID)
                        };
                        // The price is shown with two decimals, so 12.5 becomes "12.50" in the
                        // current culture. IsPriceVisible decides whether the price is drawn.
                        button.TextInfo = loadgood.PriceOut.ToString("F2");
                        button.IsPriceVisible = CurrentSettings_v2.GoodButtonPrice;
                        // A good is hidden only if it has a stock row with a quantity of zero or
                        // less. A good with no row in opData.store stays visible.
                        if (CurrentSettings_v2.HideGoodsZeroInObject)
                        {
                            GoodStore store = opData.store.FirstOrDefault(s => s.GoodID == loadgood.ID);
                            if (store != null && store.Quantity <= 0m)
                            {
                                button.Visible = false;
                            }
                        }
                        // In every front mode except Shop, goods on the stop list are hidden.
                        if (CurrentSettings_v2.FrontMode != (int)CurrentSettings_v2.EFrontMode.Shop
                            && opData.stopList.FirstOrDefault(f => f.GoodID == loadgood.ID) != null)
                        {
                            button.Visible = false;
                        }

                        // Goods with Status 1 use their own colours. Any other status gets a
                        // BurlyWood background and is shown only when VisualStyleFront is 4.
                        if (loadgood.Status == 1)
                        {
                            button.BackColorMain = loadgood.Property.ButtonColor;
                            button.ForeColorMain = loadgood.Property.ButtonFontColor;
                        }
                        else
                        {
                            button.BackColorMain = Color.BurlyWood;
                            button.ForeColorMain = loadgood.Property.ButtonFontColor;
                            button.Visible = CurrentSettings_v2.VisualStyleFront == 4;
                        }

                        if (loadgood.Property.IsButtonFontDefault)
                        {
                            button.FontMain = CurrentSettings_v2.GoodButtonFont.ToFont(null);

                        }
                        else
                        {
                            button.FontMain = loadgood.Property.ButtonFont;
                        }

                        button.ClickSpecial += btnGood_Click;
                        ttMain.SetToolTip(button, loadgood.DisplayName);

                        // ShowImageButtonGoodsAndGroups decides what the button shows. With 1 it
                        // shows text and an image, with 2 text only, and with 3 an image with text
                        // as the fallback. Any other value sets neither TextMain nor ImageButton
                        // here.
                        if (CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 1 || CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 2)
                        {
                            button.TextMain = loadgood.ButtonText;
                        }

                        if (CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 1 || CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 3)
                        {
                            // A stored image is used only when the PathDirectoryImages setting is
                            // blank. Otherwise, or when GetImage returns null, the button shows
                            // ButtonText.
                            if (loadgood.IsImage && string.IsNullOrWhiteSpace(CurrentSettings_v2.ToSetting("PathDirectoryImages", null)))
                            {
                                // image is a form field shared by all buttons, so it is set back
                                // to null once the button holds the picture.
                                image = loadgood.GetImage(0);
                                if (image != null)
                                {
                                    button.BackColorMain = Color.Transparent;
                                    button.ImageButton = image;
                                    image = null;
                                }
                                else
                                {
                                    button.TextMain = loadgood.ButtonText;
                                }
                            }
                            else
                            {
                                button.TextMain = loadgood.ButtonText;
                            }
                        }
                        count++;
                        // Hidden buttons are still added to flpGoods, so they can be shown later
                        // by changing Visible.
                        flpGoods.Controls.Add(button);
                    }
                }
            }
            flpGoods.ResumeLayout();
        }

        private void CreateButtonsGood_v2(int groupId, bool isFavourites = false)
        {
            // The favourites list takes every good with Status 2, whatever its group. A normal
            // group takes only its own goods with Status 1.
            IEnumerable<Good_v3> buttonGoods = isFavourites ? TeltaRexData.Goods.Where(s => s.Status == 2) : TeltaRexData.Goods.Where(s => s.Status == 1 && s.GroupID == groupId);

            loadGoods.Add(groupId);
            int count = 0;

            // OrderGoodsInFront 0 sorts by Code and any other value sorts by DisplayName. When the
            // button limit applies, it keeps the first goods in this order.
            buttonGoods = CurrentSettings_v2.OrderGoodsInFront == 0 ? buttonGoods.OrderBy(g => g.Code) : buttonGoods.OrderBy(g => g.DisplayName);

            flpGoods.SuspendLayout();
            foreach (Good_v3 good in buttonGoods)
            {
                if ((CurrentSettings_v2.GoodCountButtons != -1) && (CurrentSettings_v2.GoodCountButtons <= count)) break;
                // Visibility compares GroupID, so in favourites a good whose GroupID differs from
                // groupId starts hidden.
                TeltaRexButton button = new TeltaRexButton(opData)
                {
                    ButtonStyle = (TeltaRexButton.EStyleButton)CurrentSettings_v2.GoodButtonStyle,
                    Cursor = System.Windows.Forms.Cursors.Hand,
                    Width = ButtonGoodWidth,
                    Height = CurrentSettings_v2.GoodButtonHeight,
                    Name = String.Format("GoodID{0}", good.ID),
                    Tag = good,
                    Visible = good.GroupID == groupId
                };

                button.TextInfo = good.PriceOut.ToString("F2");
                button.IsPriceVisible = CurrentSettings_v2.GoodButtonPrice;
                // The price colour comes from an integer setting read as packed ARGB.
                button.ForeColorInfo = Color.FromArgb(CurrentSettings_v2.GoodButtonPriceForeColor);

                if (CurrentSettings_v2.HideGoodsZeroInObject)
                {
                    GoodStore store = opData.store.FirstOrDefault(s => s.GoodID == good.ID);
                    if (store != null && store.Quantity <= 0m)
                    {
                        button.Visible = false;
                    }
                }
                if (CurrentSettings_v2.FrontMode != (int)CurrentSettings_v2.EFrontMode.Shop
                    && opData.stopList.FirstOrDefault(f => f.GoodID == good.ID) != null)
                {
                    button.Visible = false;
                }

                // Favourites have Status 2, so they take the BurlyWood branch and appear only when
                // VisualStyleFront is 4.
                if (good.Status == 1)
                {
                    button.BackColorMain = good.Property.ButtonColor;
                    button.FontMain = good.Property.ButtonFont;
                    button.ForeColorMain = good.Property.ButtonFontColor;
                }
                else
                {
                    button.BackColorMain = Color.BurlyWood;
                    button.FontMain = good.Property.ButtonFont;
                    button.ForeColorMain = good.Property.ButtonFontColor;
                    button.Visible = CurrentSettings_v2.VisualStyleFront == 4;
                }

                // This choice replaces the FontMain set in the branch above.
                if (good.Property.IsButtonFontDefault)
                {
                    button.FontMain = CurrentSettings_v2.GoodButtonFont.ToFont(null);
                }
                else
                {
                    button.FontMain = good.Property.ButtonFont;
                }

                button.ClickSpecial += btnGood_Click;
                ttMain.SetToolTip(button, good.DisplayName);

                if (CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 1 || CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 2)
                {
                    button.TextMain = good.ButtonText;
                }

                if (CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 1 || CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 3)
                {
                    // Unlike CreateButtonsGoodMenu, this builder does not check
                    // PathDirectoryImages before loading the image.
                    if (good.IsImage)
                    {
                        image = good.GetImage(0);

                        if (image != null)
                        {
                            button.BackColorMain = Color.Transparent;
                            button.ImageButton = image;
                            image = null;
                        }
                        else
                        {
                            button.TextMain = good.ButtonText;
                        }
                    }
                    else
                    {
                        button.TextMain = good.ButtonText;
                    }
                }
                count++;
                flpGoods.Controls.Add(button);
            }
            flpGoods.ResumeLayout();
        }

        private void ShowHideGoodsButtons(int groupID, bool isFavourites = false)
        {
            // A group's buttons are created only on its first display. A group counts as built
            // once its ID is in loadGoods.
            if (loadGoods.IndexOf(groupID) == -1) CreateButtonsGoodCommon(groupID, isFavourites);

            // Layout is suspended outer panel first and resumed inner panel first. This way one
            // layout pass runs after all visibility changes.
            pGoodsButtons.SuspendLayout();
            flpGoods.SuspendLayout();

            opData.SetActiveGroup(groupID, isFavourites);

            // While the beer-tap button is visible, showing a group hides every beer-tap control
            // that is visible in flpGoods.
            if (btnBeerTap.Visible)
            {
                foreach (TeltaRexBeerTap beerTap in flpGoods.Controls.OfType<TeltaRexBeerTap>().Where(b => b.Visible))
                {
                    int index = flpGoods.Controls.IndexOf(beerTap);
                    flpGoods.Controls[index].Visible = false;
                }
            }

            flpGoods.ResumeLayout();
            pGoodsButtons.ResumeLayout();
            flpGoods.Invalidate();
        }

        private void AdvertisingDisplayClient()
        {
            // Advertising is sent only when nothing is left to pay, meaning RestSum is zero or
            // negative.
            if (opData.RestSum > 0m) return;

            DeviceDisplay.RequestDisplayClient(string.Empty, string.Empty, EMessageType.ADVERTISING);
        }

        private void CloseMessageDisplayClient()
        {
            // The end-of-cheque message uses the same rule: it is sent only when RestSum is zero
            // or less.
            if (opData.RestSum > 0m) return;

            DeviceDisplay.RequestDisplayClient(string.Empty, string.Empty, EMessageType.END_OF_THE_CHEQUE);
        }

        private void LoadParameters()
        {
            IsVisiblePriceRules = false;

            deviceDisplay = new DeviceDisplay(true);

            AdvertisingDisplayClient();

            // DefaultClient falls back to 0. If no partner has that ID, opData.Partner ends up
            // null and start-up stops below.
            int defaultPartnerId = Configuration_v2.GetInt("DefaultClient", 0);

            opData.defaultPartner = TeltaRexData.Partners.FirstOrDefault(p => p.ID == defaultPartnerId);
            if (opData.defaultPartner != null)
            {
                // The flag is set on the shared partner before cloning, so the clone carries it as
                // well.
                opData.defaultPartner.IsDefaultClient = true;
            }

            // A deep clone keeps changes to the order's partner away from the
            // TeltaRexData.Partners entry.
            opData.Partner = Serializing_v2.GetDeepClone(opData.defaultPartner);
            if (opData.Partner == null)
            {
                // IsCheckStart false marks a failed start-up, and the object, stock and goods are
                // left unloaded.
                IsCheckStart = false;
                return;
            }

            lblClient.Text = $"{Lang.Partner}: {opData.Partner.DisplayName}";

            // If no object matches ObjectFrontDefault, the first object in TeltaRexData.Objects is
            // used.
            int tempObjectID = CurrentSettings_v2.ToSetting("ObjectFrontDefault", null);
            Object_v3 tempObject = TeltaRexData.Objects.FirstOrDefault(o => o.ID == tempObjectID);

            // ОБЪЕКТ ПАРСИМ ТУТ
            opData.Object = tempObject ?? TeltaRexData.Objects.FirstOrDefault();
            lblObject.Enabled = Configuration_v2.GetBool("ChangeObject", false);
            if (opData.Object == null)
            {
                IsCheckStart = false;
                return;
            }

            lblObject.Text = $"{Lang.Объект}:{opData.Object.DisplayName}";

            // ОРГАНИЗАЦИЯ ПАРСИМ ТУТ
            Organization_v3 organization = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == opData.Object.OrganizationID);
            if (organization != null)
            {
                opData.Organization = organization;
            }
            else
            {
                // A missing organization is logged with Error status. Loading continues and
                // opData.Organization keeps its earlier value.
                AppLogs.MessageLog(Lang.ОрганизацияЗакрепленнаяЗаТекущимОбъектомНеНайденаДальнейшаяСтабильнаяРаботаНеВозможнаNРекомендуемОбратитьсяКСпециалисту, ELogStatus.Error, true);
            }

            // ОСТАТКИ, ЦЕНЫ, ГРУППЫ ТОВАРОВ
            opData.store = GoodStore.GetQuantities(opData.Object.ID);
            TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
            Set.GetAll(opData.Object.ID);

            LoadAutoCompleteSource(false);

            // СКИДКИ ДЛЯ БИРЖИ ОБМЕНА Б/У ТОВАРОВ
            if (CurrentSettings_v2.IsSecondHand)
            {
                lblFastMessage.Visible = true;

                // The discount model must be fetched before any of the discountItem flags below are read.
                discountItem.GetDiscountModel();
                // Each later assignment to the label replaces the earlier one. The
                // additional-discount text wins over "not configured", which wins over the cycle
                // text. For example, a new cycle, no birthday, CurrentDiscount 15 and a non-empty
                // list give "Новый завоз! Скидка дня: 15%".
                string newCycle = discountItem.IsNewCycle ? "Новый завоз! " : "";
                string happyBirthday = discountItem.IsHappyBirthday ? $"День рождения! Всем +{discountItem.HappyBirthdayDiscount}% скидки! " : "";

                if (discountItem.IsPriceDay)
                {
                    lblFastMessage.Text = $"{newCycle}{happyBirthday}Фиксированная цена: {discountItem.PriceDay:0}";
                }
                else
                {
                    lblFastMessage.Text = $"{newCycle}{happyBirthday}Скидка дня: {(discountItem.CurrentDiscount):0}%";
                }

                if (discountItem.ListDiscount == null || discountItem.ListDiscount.Count == 0)
                {
                    lblFastMessage.Text = "Цикл скидок не настроен.";
                }

                if (discountItem.IsAdditionalDiscount)
                {
                    lblFastMessage.Text = "Скидка в зависимости от даты выкладки товара.";
                }
            }
        }

        private void RequestDisplayQR(string message)
        {
            try
            {
                // With no COM devices, nothing is sent and the token source is left as it is.
                if (devicesCOM.Count == 0) return;
                if (ctsPayQR == null) ctsPayQR = new CancellationTokenSource();
                // Cancel stops any request still tied to the old token. Because
                // throwOnFirstException is true, an exception thrown by a registered callback goes
                // to the catch below.
                ctsPayQR.Cancel(true);
                // After a successful Cancel the token reports cancellation. The old source is then
                // disposed and a fresh one is passed with the message.
                if (ctsPayQR.Token.IsCancellationRequested)
                {
                    ctsPayQR.Dispose();
                    ctsPayQR = new CancellationTokenSource();
                    methodsShopStatic.RequestDisplayQRAsync(devicesCOM, ctsPayQR, message);
                }
            }
            catch (Exception)
            {
                // Any exception is logged at Information level and swallowed, so the calling UI
                // code carries on.
                AppLogs.MessageLog("Выход из метода при обращению к QR дисплею", ELogStatus.Information);
            }
        }

        private void btnGoodFound_Click(object sender, EventArgs eventArgs)
        {
            // The clear-search handler runs before the normal click path. btnGood_Click passes
            // tbSearch.Text to EnterQuantity, so this order decides which text it sees.
            btnClearTextSearch_Click(null, null);
            btnGood_Click(sender, eventArgs);
        }

        private void btnGood_Click(object sender, EventArgs eventArgs)
        {
            Item item;
            // In edit mode a click removes the first flpFastGoods control whose Tag good has the
            // same ID. Every control there must have a Good_v3 Tag for the cast to work.
            if (LormeVan.Modules.FrontOffice.Front.IsEditInterface == true)
            {
                int id = ((Good_v3)(sender as Control).Tag).ID;
                for (int i = 0; i < flpFastGoods.Controls.Count; i++)
                {
                    if (((Good_v3)flpFastGoods.Controls[i].Tag).ID == id)
                    {
                        flpFastGoods.Controls.RemoveAt(i);
                        return;
                    }
                }

                using (FontDialog fd = new FontDialog())
                {
                    fd.ShowDialog(this);
                }
            }
            else
            {
                // In Shop mode the order status is checked only if an order exists. Restaurant and
                // RegistryOnly need an existing order. ClosedMenu always checks with false. Other
                // modes skip the check.
                switch ((CurrentSettings_v2.EFrontMode)CurrentSettings_v2.FrontMode)
                {
                    case EFrontMode.Shop:
                        if (opData.Order != null)
                        {
                            if (!CheckOrderStatus(true)) return;
                        }
                        break;
                    case EFrontMode.Restaurant:
                    case EFrontMode.RegistryOnly:
                        if (opData.Order == null) return;
                        if (!CheckOrderStatus(true))
                        {
                            return;
                        }
                        break;
                    case EFrontMode.ClosedMenu:
                        if (!CheckOrderStatus(false)) return;
                        break;
                }

                // The good is cloned, so the new item does not share the Good_v3 instance held in
                // the button's Tag.
                item = new Item((Good_v3)((sender as Control).Tag as Good_v3).Clone());

                // EnterQuantity gets the current search text. A false result ends the click
                // without adding the good.
                if (!EnterQuantity(item, tbSearch.Text))
                {
                    return;
                }
                SelectGood_v2(item, "", true);
            }
        }
    }
}
