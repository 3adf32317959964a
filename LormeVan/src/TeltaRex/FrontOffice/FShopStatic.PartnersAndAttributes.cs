/*
 * Handles the front-office shop form's selection of the working object, partner, employee and
 * product attribute, and logs subscription visits, from dialogs or from scanned or typed search
 * text. The search helpers (GetPartner, which first tries the card service, GetSubscription and
 * SearchUser) return true once they have claimed the text, even when processing then stops with a
 * message. Attribute choice runs FIFO first, then a single or single-in-stock attribute, then a
 * dialog, and every path adds lines through SelectGood_v2. All of them read and change the shared
 * opData (Object, Partner, Employee, store), PercentBonusGood and the status labels.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Net.Http;
using Krypton.Toolkit;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using RestSharp;
using LormeVan.BusinesLogic;
using System.Transactions;
using LormeVan.BusinesLogic.TelraTix;
using LormeVan.DeviceManager.BarcodeInput_v2;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.Modules.TelraTix;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using Dadata;
using Dadata.Model;
using static System.Net.WebRequestMethods;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {

        /// <summary>
        /// Unlocks the main layout, hides whichever button raised the event and focuses the search
        /// box so scanning or typing can start.
        /// </summary>
        private void btnAction_Click(object sender, EventArgs e)
        {
            tlpMain.Enabled = true;
            (sender as Button).Visible = false;
            tbSearch.Focus();
        }

        //Выбор объекта в меню
        private void SelectObject()
        {
            // A disabled object label means changing the object is not allowed, so the dialog is
            // never shown.
            if (!lblObject.Enabled) return;
            ApplicationLog.AddRecord(Lang.ОткрытоОкноВыбораОбъектаВФронте, ELogStatus.Success, "TeltaRex Commerce");
            using (FSelectObject fSelectObject = new FSelectObject())
            {
                // Preselects the current object, falling back to ID 1 when there is no object or
                // its ID is 0.
                fSelectObject.ObjectID = (opData.Object == null ||
                    opData.Object.ID == 0 ? 1 : opData.Object.ID);

                if (fSelectObject.ShowDialog(this) != DialogResult.OK) return;
                // The chosen ID must match a loaded object; otherwise the current object and label
                // stay unchanged.
                var tmpObject = TeltaRexData.Objects.FirstOrDefault(o => o.ID == fSelectObject.ObjectID);
                if (tmpObject == null) return;
                opData.Object = tmpObject;
                lblObject.Text = Lang.Object + ": " + opData.Object.DisplayName;
                ApplicationLog.AddRecord(Lang.ПодтвержденаСменаОбъектаВФронте, ELogStatus.Information, "TeltaRex Commerce");

                // Parameters are reloaded only after a confirmed change, so cancelling keeps those
                // of the current object.
                LoadParameters();
            }
        }

        //Справочник партнёров
        private bool OpenDictionaryPartners(out Partner_v3 partner)
        {
            // Every false return leaves partner null, so callers must test the result before using
            // it.
            partner = null;
            // A setting chooses between the large partner dictionary and the classic dictionary
            // below.
            if (CurrentSettings_v2.ToSetting(nameof(CurrentSettings_v2.PartnerSelectionWindow)))
            {
                using (var dic = new FDictionaryBig(ECodeDataType.Partners))
                {
                    // While the dialog is open, barcode scanner input is delivered to it instead
                    // of to this form.
                    using (BarcodeInput_v2.EnterDeliveryScope(dic))
                    {
                        if (dic.ShowDialog(this) != DialogResult.OK) return false;
                    }
                    partner = (Partner_v3)dic.selectedItem;
                    return true;
                }
            }

            // The classic dictionary is opened with fixed type codes and the current operation
            // type.
            using (var dic = new FDictionary("", "", false) { TypeData = 3, TypeChange = 5, TypeOperation = opData.TypeOperation })
            {
                using (BarcodeInput_v2.EnterDeliveryScope(dic))
                {
                    if (dic.ShowDialog(this) != DialogResult.OK) return false;
                }
                // An empty selection counts as cancel; when several partners are selected only the
                // first is used.
                if (dic.selectedItems == null || dic.selectedItems.Count == 0) return false;
                partner = (Partner_v3)dic.selectedItems[0];
                return true;
            }
        }

        //Обработка событий
        private void lblObject_Click(object sender, EventArgs e)
        {
            SelectObject();
        }

        /// <summary>
        /// Picks the oldest in-stock batch of a good with a characteristic and adds it without
        /// asking. It applies only when WorkMethod is 1, the operation is not a purchase and the
        /// good has attributes whose Grouping holds a date; false sends the caller on to the other
        /// selection steps.
        /// </summary>
        private bool SelectAttributeFIFO_v2(Good_v3 good)
        {
            // Проверка условия 
            if (CurrentSettings_v2.WorkMethod != 1) return false;
            if (opData.TypeOperation == (int)DataGridRow.ERow.rwReceipt) return false;
            if (good.TypeID != (int)EGoodType.ТоварСХарактеристикой) return false;
            var attributes = TeltaRexData.Attributes.Where(a => a.GoodID == good.ID);
            DataTable tmpTable = new DataTable();
            tmpTable.Columns.Add("AttributeID", typeof(Int32));
            tmpTable.Columns.Add("AttributeDate", typeof(DateTime));
            tmpTable.Columns.Add("Value");
            tmpTable.Columns.Add("PriceIn", typeof(Decimal));
            tmpTable.Columns.Add("PriceOut", typeof(Decimal));

            foreach (var attribute in attributes)
            {
                // Attributes whose Grouping does not parse as a date are not batches and are
                // skipped.
                if (!DateTime.TryParse(attribute.Grouping, out DateTime date)) continue;

                // Stock is read from opData.store for this good and attribute.
                decimal quantity = GoodStore.GetQuantity(opData.store, good.ID, attribute.ID);
                if (quantity <= 0) continue;

                //Отнимаем количество из текущей операции, для точного подсчёта 
                foreach (Operation cOperation in bsCurrentOperation)
                {
                    // Quantities already on lines of the current operation are subtracted. For
                    // example, stock 5 with two lines of 2 and 3 leaves 0, so that batch is
                    // skipped.
                    if (cOperation.Good?.ID == good.ID && cOperation.AttributeID == attribute.ID)
                        quantity -= cOperation.Quantity;
                }

                // A batch fully taken by the current operation is not offered again.
                if (quantity <= 0) continue;
                tmpTable.Rows.Add(attribute.ID, date, attribute.Value, attribute.PriceIn, attribute.PriceOut);
            }

            if (tmpTable.Rows.Count == 0) return false;

            //Сортируем таблицу
            tmpTable.DefaultView.Sort = "AttributeDate";
            // Sorting by date ascending and materialising the view puts the earliest batch first.
            // Of two batches a week apart, the earlier one is chosen.
            tmpTable = tmpTable.DefaultView.ToTable();
            var row = tmpTable.AsEnumerable().First();
            if (row == null) return false;

            //Перезаписываем закупочную стоимость из выбранного атрибута
            good.PriceIn = Convert.ToDecimal(row["PriceIn"]) == 0 ? good.PriceIn : Convert.ToDecimal(row["PriceIn"]);
            // The good's PriceIn has just been replaced by the batch purchase price, except when
            // that price is 0. The new item carries the batch ID, value and sale price.
            var item = new Item(good) { Attribute = new GoodAttribute_v3 { ID = (Int32)row["AttributeID"], Value = row["Value"].ToString(), PriceOut = (Decimal)row["PriceOut"] } };
            SelectGood_v2(item, "", false);
            return true;
        }

        /// <summary>
        /// Adds one line for the given attribute, keeping the quantity of the source item, and
        /// always returns true.
        /// </summary>
        private bool FastSelectAttribute(Item item, GoodAttribute_v3 attribute)
        {
            var fastItem = new Item(item.Good)
            {
                Attribute = attribute,
                Quantity = item.Quantity,
            };
            // A batch purchase price of 0 keeps the good's existing PriceIn.
            fastItem.Good.PriceIn = attribute.PriceIn == 0 ? fastItem.Good.PriceIn : attribute.PriceIn;
            SelectGood_v2(fastItem, string.Empty, false);
            return true;
        }

        //Выбор атрибута товара
        private bool OpenAttributes_v2(Item item, string textSearch)
        {
            // Only goods with a characteristic and no attribute yet chosen are handled; false lets
            // the caller add the item as is.
            if (item.Good.TypeID != (int)EGoodType.ТоварСХарактеристикой) return false;
            if (item.Attribute != null) return false;

            // The FIFO choice, when it applies, takes precedence over every other selection.
            if (SelectAttributeFIFO_v2(item.Good)) return true;

            var goodId = item.Good.ID;
            var attributes = TeltaRexData.Attributes.Where(a => a.GoodID == goodId).ToList();

            // With exactly one attribute it is used directly, whatever its stock.
            if (attributes.Count == 1) return FastSelectAttribute(item, attributes.FirstOrDefault());

            // Stock is indexed by good, attribute and object. ToDictionary throws if the store
            // holds two rows with the same key.
            var storeDict = opData.store.ToDictionary(s => (s.GoodID, s.AttributeID, s.ObjectID), s => s.Quantity);
            // Only stock at the current object counts, so one in-stock attribute there is selected
            // without the dialog.
            var attributesAvailable = attributes.Where(a => storeDict.TryGetValue((goodId, a.ID, opData.Object.ID), out var q) && q > 0).ToList();

            if (attributesAvailable.Count == 1)
            {
                return FastSelectAttribute(item, attributesAvailable.FirstOrDefault());
            }

            using (var fAttributes = new FAttributes(item, opData, textSearch))
            {
                using (BarcodeInput_v2.EnterDeliveryScope(fAttributes))
                {
                    // Cancelling still returns true, so the caller does not go on to add the item
                    // without an attribute.
                    if (fAttributes.ShowDialog(this) != DialogResult.OK)
                        return true;
                }

                if (fAttributes.selectedAttributes == null) return true;

                // Each selected attribute becomes its own line with the item's quantity.
                foreach (var attribute in fAttributes.selectedAttributes)
                {
                    FastSelectAttribute(item, attribute);
                }

                return true;
            }
        }

        /// <summary>
        /// Returns whether the current partner may be used under SMS client authorisation. It
        /// expects opData.Partner to be set already, and passes at once when the setting is off or
        /// the partner is the default client.
        /// </summary>
        private bool CheckAuthClient()
        {
            if (CurrentSettings_v2.AuthClient == false) return true;

            { //Проверяем, указан ли у Партнёра номер телефона
                //Обязательная авторизация по СМС при выборе партнёра поле "настройки"
                if (opData.Partner.IsDefaultClient) return true;
                // A partner without a phone number cannot be authorised, so it is refused with a
                // message.
                if (string.IsNullOrWhiteSpace(opData.Partner.Phone))
                {
                    MessageFront.Show(Lang.ВключенаАвторизацияКлиентаПоСМСНевозможноВыбратьПартнераСНезаполненнымНомеромТелефона);
                    return false;
                }
            }

            //Выбор номера телефона
            using (var fAuth = new FAuthClient(opData.Partner.Phone))
            {
                // Only an OK from the authorisation dialog accepts the partner.
                if (fAuth.ShowDialog(this) != DialogResult.OK) return false;
                return true;
            }

        }

        //Получение карты для MEGA 
        private bool GetPartnerTelraTixAPI(string textSearch)
        {
            //Только для TelraTix
            if (!CurrentSettings_v2.IsSecondHand || !CurrentSettings_v2.UseBonuses) return false;

            //Проверяем, что это карта
            if (textSearch.Length < 8 || !textSearch.StartsWith("969")) return false;

            // Bonuses are reset and the card number is stored on the current partner before the
            // lookup, so a failed lookup leaves zero bonuses rather than stale ones.
            opData.Partner.Bonuses = 0;
            opData.Partner.CardNumber = textSearch;
            // Search text reaches here only when both settings are on and it is a card number of
            // at least 8 characters with the fixed prefix.
            Customer tmpCustomer = MethodsTelraTix.GetCustomer(opData.Partner.CardNumber);

            //Нет ответа
            if (tmpCustomer == null)
            {
                // A missing reply still returns true, so the card number is not searched for as
                // anything else.
                MessageFront.Show(string.Format(Lang.НеУдалосьПолучитьОтветПоКартеОтСервиса, opData.Partner.CardNumber, CurrentSettings_v2.TelraTixApiUrl));
                return true;
            }
            // When the service reports no success, the operator settles the card in a dialog whose
            // customer replaces the lookup result; cancelling keeps the card number with zero
            // bonuses.
            if (!tmpCustomer.Success)
            {
                using (FPartnerTelraTix fPartnerTelraTix = new FPartnerTelraTix(opData.Partner.CardNumber))
                {
                    if (fPartnerTelraTix.ShowDialog(this) != DialogResult.OK)
                        return true;

                    tmpCustomer = fPartnerTelraTix.customer;
                }
            }

            // Display and print names are built as last name, a space, then first name.
            opData.Partner.DisplayName = tmpCustomer.LastName + " " + tmpCustomer.FirstName;
            opData.Partner.PrintName = tmpCustomer.LastName + " " + tmpCustomer.FirstName;
            opData.Partner.Email = tmpCustomer.Email;
            // The customer's phone is stored in UniqueCode.
            opData.Partner.UniqueCode = tmpCustomer.Phone;
            opData.Partner.Discount = tmpCustomer.Discount;
            // The birthday is changed only when the service value parses as a date.
            if (DateTime.TryParse(tmpCustomer.Birthday, out DateTime tmpDate))
            {
                opData.Partner.Birthday = tmpDate;
            }
            opData.Partner.Bonuses = tmpCustomer.Balance;
            // The customer's bonus percentage replaces the configured PercentBonusGood.
            PercentBonusGood = tmpCustomer.Bonus;

            // Bonuses are shown with two decimals, so a balance of 12.5 appears as [12.50].
            lblClient.Text = Lang.Partner + string.Format(": {0} [{1:0.00}]", opData.Partner.DisplayName, opData.Partner.Bonuses);
            return true;

        }

        //Покупка абонемента
        private bool GetSubscription(string textSearch)
        {
            // Handles a subscription code: checks it, asks for confirmation, then records one
            // visit. False means the text is not a subscription code of this object.
            if (String.IsNullOrWhiteSpace(textSearch)) return false;

            int objectCode;
            // A non-numeric object code leaves objectCode at 0.
            int.TryParse(opData.Object.Code, out objectCode);

            // The code must start with the fixed prefix followed by the object code padded to two
            // digits: object code 7 gives prefix plus 07, while 123 stays 123.
            if (!textSearch.StartsWith($"968{objectCode:d2}")) return false;


            Subscription subscription = new Subscription();
            // The lookup uses both the code and the current object ID.
            if (!subscription.Find(textSearch, opData.Object.ID))
            {
                MessageFront.Show(Lang.АбонементНеНайден);
                return true;
            }

            if (subscription.Status == (int)ESubscriptionStatus.Lost)
            {
                MessageFront.Show(string.Format(Lang.АбонементБылУтерян, textSearch));
                return true;
            }

            if (subscription.Status == (int)ESubscriptionStatus.Revoked)
            {
                MessageFront.Show(string.Format(Lang.АбонементБылАннулирован, textSearch));
                return true;
            }

            // The subscription is valid on both its start day and its end day.
            if (subscription.StartDate > DateTime.Today || subscription.EndDate < DateTime.Today)
            {
                MessageFront.Show(string.Format(Lang.АбонементДействителенСДо, subscription.StartDate, subscription.EndDate));
                return true;
            }

            // With no visits left the visit cannot be marked.
            if (subscription.Quantity == 0)
            {
                MessageFront.Show(Lang.КоличествоДоступныхПосещенийДляВыбранногоАбонементаРавноНулю);
                return true;
            }

            if (!MessageFront.ShowBool(string.Format(Lang.ОтметитьПосещениеДляАбонемента, textSearch), "Отметить"))
                return true;

            // The count is lowered in memory first, and history is written only when saving the
            // new count succeeds.
            subscription.Quantity -= 1;
            if (!subscription.UpdateQuantity())
            {
                MessageFront.Show(Lang.НеУдалосьОтметитьПосещениеДляВыбранногоАбонемента);
                return true;
            }
            SubscriptionHistory.Add(subscription.ID, ESubscriptionHistoryStatus.shsVisit);
            return true;
        }

        //Получение карты
        private bool GetPartner(string textSearch)
        {
            // Partner changes from the front can be turned off in configuration and are on by
            // default.
            if (!Configuration_v2.GetBool("ChangePartnerFront", true)) return false;
            if (string.IsNullOrWhiteSpace(textSearch)) return false;
            // A loyalty card is claimed by the card service before the ordinary partner search.
            if (GetPartnerTelraTixAPI(textSearch)) return true;

            if (!Partner_v3.FindMulti(textSearch, out Partner_v3 partner))
                return false;

            // In FrontMode 1 the partner applies to the current operation with authorisation,
            // otherwise ChangePartner is used.
            if (CurrentSettings_v2.FrontMode == 1)
            {
                //для ресторана
                //Выбор партнёра для текущей операции
                CheckPartner(partner);

            }
            else
            {
                //Выбор партнёра для всей смены
                ChangePartner(partner);
            }

            // CheckRow runs after either branch.
            CheckRow();
            return true;


        }

        //Изменение партнёра по операции
        private void CheckPartner(Partner_v3 partner)
        {
            // Sets the operation's partner, refreshes bonuses and the label, and updates the
            // settlement button.
            if (partner == null) return;

            // The old name is kept for the change log.
            var oldPartner = opData.Partner?.DisplayName;
            var previousPartner = opData.Partner;
            // A deep clone is stored, so the bonus values written below do not change the object
            // passed in.
            opData.Partner = Serializing_v2.GetDeepClone(partner);


            // If authorization is cancelled, the previous partner is restored and the label and
            // settlement button are not updated.
            if (!CheckAuthClient())
            {
                opData.Partner = previousPartner;
                return;
            }

            //Сумма бонусов по карте
            if (CurrentSettings_v2.UseBonuses && !opData.Partner.IsDefaultClient)
            {
                // Bonuses are cleared before being replaced by the sum read for this partner.
                opData.Partner.Bonuses = 0;
                // The configured bonus percentage applies here, with 0 as the default.
                PercentBonusGood = Configuration_v2.GetDecimal("PercentBonusGood", 0);
                Bonuses.GetBonuseSum(opData.Partner.ID, out var bonuse);
                opData.Partner.Bonuses = bonuse;
                lblClient.Text = string.Format(Lang.ПартнёрБонусов, opData.Partner.DisplayName, opData.Partner.Bonuses);
            }
            else
            {
                lblClient.Text = Lang.Partner + ": " + opData.Partner.DisplayName;
            }

            // A discount is added to the label text and colours it orange; without one the colour
            // goes back to the normal one.
            if (partner.Discount > 0)
            {
                lblClient.Text += "[" + Lang.Discount + string.Format(": {0}%]", partner.Discount);
                lblClient.BackColor = Color.DarkOrange;
            }
            else
            {
                lblClient.BackColor = Color.BurlyWood;
            }
            ApplicationLog.Add("Изменён партнёр с [{0}] на [{1}]", oldPartner, opData.Partner?.DisplayName);

            UpdateSettlementButton();
        }

        //Выбор партнёра для текущей операции только для ресторана
        private void LoadPartner(Partner_v3 partner)
        {
            // Unlike CheckPartner, this stores the caller's object itself without authorisation,
            // so the bonus value is written into it and no discount colour is set.
            if (partner == null) return;

            opData.Partner = partner;

            //Сумма бонусов по карте
            if (CurrentSettings_v2.UseBonuses && !opData.Partner.IsDefaultClient)
            {
                opData.Partner.Bonuses = 0;
                PercentBonusGood = Configuration_v2.GetDecimal("PercentBonusGood", 0);
                Bonuses.GetBonuseSum(opData.Partner.ID, out var bonuse);
                opData.Partner.Bonuses = bonuse;
                lblClient.Text = string.Format(Lang.ПартнёрБонусов, opData.Partner.DisplayName, opData.Partner.Bonuses);
            }
            else
            {
                lblClient.Text = Lang.Partner + ": " + opData.Partner.DisplayName;
            }

            UpdateSettlementButton();
        }

        //Поиск сотрудника
        private bool SearchUser(string textSearch)
        {
            // Looks up an employee whose card number exactly equals the search text and makes them
            // the operation's employee.
            if (string.IsNullOrWhiteSpace(textSearch)) return false;
            var tmpUser = TeltaRexData.Users.FirstOrDefault(u => u.CardNumberDecrypt == textSearch);
            if (tmpUser == null) return false;

            lblEmployee.Text = Lang.Консультант + ": " + tmpUser.DisplayName;
            opData.Employee = tmpUser;
            // The employee label is shown only once an employee has been found.
            lblEmployee.Visible = true;
            return true;
        }

        //Открытие панели оплат и указанная форма расчёта
        private void btnPay_Click(object sender, EventArgs e)
        {
            // The button's Tag holds the payment form code as a number.
            OpenPayPanel_v2(Convert.ToInt32((sender as Button).Tag));
        }

        private void btnOpenAdvPanel_Click(object sender, EventArgs e)
        {
            OpenAdvPanel();
        }

        /// <summary>Тип строки операции: rwReceipt - приход (ECodeOperationType.Purchase)</summary>
        private static class DataGridRow
        {
            /// <summary>
            /// SelectAttributeFIFO_v2 compares the operation type against this value, so purchases
            /// never take the FIFO path.
            /// </summary>
            public enum ERow { rwReceipt = (int)ECodeOperationType.Purchase }
        }
   
    }
}
