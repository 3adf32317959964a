/*
 * Adds a picked or scanned item to the current receipt, and sends text to a QR customer display.
 * SelectGood_v2 first runs a chain of gate checks, and any of them can end the add by returning:
 * sets, analogs, certificates, subscriptions, games, attributes, alcohol, marks, draft beer,
 * veterinary goods, item and mark limits, and second-hand cycles. After that it groups the item
 * into an existing row or adds a new row in bsCurrentOperation, and fills that row's Operation
 * with names, prices, quantity, VAT and currency before the total calculations run. The finished
 * row then goes to the order, customer display, printing, label, deferred receipt, log and cook
 * details, and the search box is cleared. MethodsShopStatic sends QR display text on a background
 * task and swallows any exception.
 */
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.BarcodeInput_v2;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LormeVan.TeltaRex.FormsInformation;

using Timer = System.Threading.Timer;
using static System.Net.WebRequestMethods;
using LormeVan.Modules.FrontOffice.Models;
using File = System.IO.File;

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Магазин
    /// </summary>
    public partial class FShopStatic : TeltaRexFormFront
    {
        #region Методы

        /// <summary>
        /// Добавить товар
        /// </summary>
        /// <param name="item">Элемент поиска</param>
        /// <param name="textSearch">Текст поиска</param>
        /// <param name="isOpenAnalogs">Проверка открытия окна товаров аналогов</param>
        private async void SelectGood_v2(Item item, string textSearch, bool isOpenAnalogs = false)
        {
            // При отсутствии кода в БД
            opData.Rest(0);

            // A goods set that has no set chosen yet must be built through the set dialog first.
            if (item.Good.TypeID == (int)EGoodType.GoodsSets && item.Set == null)
            {
                // A false result means the dialog was not completed, so nothing is added.
                if (!OpenCreateSet(item))
                {
                    return;
                }

                // SpecialName then takes priority over the good's own names in both DisplayName
                // and PrintName below. PriceOut becomes the candidate retail price.
                item.SpecialName = item.Set.Name;
                item.PriceOut = item.Set.PriceOut;
            }

            // При просмотре товара - открытие окна товаров аналогов
            if (isOpenAnalogs && item.Attribute == null)
            {
                // Analogs are looked up only when the caller asks for them and the item has no
                // attribute yet.
                var goodAnalog = TeltaRexData.Analogs.Where(x => x.GoodID == item.Good.ID).ToList();

                if (goodAnalog != null && goodAnalog.Count>0)
                {
                    // For good 5 with analogs 8 and 9, the filter is "ID IN (5,8,9)".
                    var queryFilter = $"ID IN ({item.Good.ID},{string.Join(",", goodAnalog.Select(x => x.AnalogID))})";
                    
                    OpenDictionaryGoods_v2(string.Empty, false, queryFilter, false);
                    // With analogs present, the goods dictionary is opened instead and this item
                    // is not added here.
                    return;
                }
            }

            // При выборе свидетельства
            if (!SelectCertificate(item))
            {
                // Each gate below follows the same pattern: a false result ends the add before any
                // row exists, so the receipt is left unchanged.
                return;
            }

            // При выборе дополнительной подписки
            if (!SelectGoodSubscription(item))
            {
                return;
            }
            // При выборе игры
            if (!SelectGoodAtGame(item))
            {
                return;
            }
            // При работе с атрибутами
            if (OpenAttributes_v2(item,textSearch))
            {
                // The sense is inverted here: true means the attributes step took over, so this
                // call stops.
                return;
            }

            // При Алко товарах, вычисление РАР
            if (!SelectGoodAlcoRecipe(item))
            {
                return;
            }

            // При сканировании обязательных марок
            if (item.IsRequiredMark  && 
                item.Good.Property.GoodSubType != EGoodSubType.SmokingMix && 
                item.Good.Property.GoodSubType != EGoodSubType.HeatNotBurn)
            {
                // The mark dialog opens only when no mark value has been scanned yet. Smoking
                // mixes and heat-not-burn goods skip this block entirely, per the condition above.
                if (item.Mark == null || string.IsNullOrWhiteSpace(item.Mark.Value))
                {
                    // Focus is released from the search box before the modal dialog opens.
                    ReleaseSearchFocusForModal();
                    using (FMarks fMarks = new FMarks(bsCurrentOperation,item))
                    {
                        // The delivery scope is tied to fMarks and is disposed as soon as the
                        // dialog closes.
                        using (BarcodeInput_v2.EnterDeliveryScope(fMarks))
                        {
                            if (fMarks.ShowDialog(this) != DialogResult.OK)
                            {
                                // Closing the dialog without OK shows a warning and stops the add.
                                MessageFront.Show(Lang.ДляДанногоТовараОбязательноТребуетсяПросканироватьАкцизныйШтрихкодИлиМарку, "", "", "Понятно", "");
                                return;
                            }
                        }

                        if (item.Mark != null)
                        {
                            // The mark price is checked only if the dialog actually set a mark.
                            CheckMarkPrice(item);
                        }
                    }
                }
            }

            // При проверке ШК на алко код
            if (!IsCheckBarcodeAlcohol(item))
            {
                return;
            }

            // При добавлении Товара - разливное пиво
            if (!SelectGoodDraftBeer(item))
            {
                return;
            }
            
            //При товарах для ВетИС
            if (!SelectGoodVeterinary(item))
            {
                return;
            }

            // Проверка лимита позиций в чеке
            if (!CheckCountItems())
            {
                // The position and mark limits are checked before the row is created, so an item
                // over the limit never appears in the receipt.
                return;
            }

            // Проверка лимита марок в чеке
            if (!CheckCountMarks(item))
            {
                return;
            }

            // Проверка возможности добавления марки в один чек с товарами
            if (!CheckMarkBeforeAdding(item))
            {
                return;
            }

            // Не продаём товары следующего цикла
            if (CurrentSettings_v2.IsSecondHand && discountItem.IsNotSale)
            {
                // This check runs only when second-hand mode is on and the discount item forbids
                // sale. An item without an attribute passes; an item whose attribute date is still
                // in the future is refused.
                if (item.Attribute != null)
                {
                    if (item.Attribute.ExpirationDate > DateTime.Now)
                    {
                        MessageFront.Show("Запрещено продавать товары следующего цикла. Цикл этого товара начнется " +
                                          item.Attribute.ExpirationDate.ToShortDateString(), "", "", "Понятно", "");
                        return;
                    }
                }
            }

            // Объединять товары при продаже
            methodsOperations.GroupRowDisplay_v2(bsCurrentOperation, item, out bool isDisplay, textSearch);

            // Отображение позиций
            AddRowOperation(isDisplay, null);

            //Текущая строка товара
            var operation = (Operation)bsCurrentOperation.Current;
            // If there is no current row after grouping or adding, nothing more is filled.
            if (operation == null)
            {
                return;
            }

                operation.Good = item.Good;
                operation.Ratio = item.Ratio;
                operation.DisplayName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.DisplayName : item.SpecialName;
                // This default is replaced by the switch for settings 0 to 3; any other setting
                // keeps it.
                operation.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.PrintName : item.SpecialName;
                //Настройки, какое название товара отображать - в чеке/на договоре
                switch (CurrentSettings_v2.PrintProductNameType)
                {
                    case 0: // Наименование
                        operation.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.DisplayName : item.SpecialName;
                        break;
                    case 1: // Печатное наименование
                        operation.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.PrintName : item.SpecialName;
                        break;
                    case 2: // Код гуид + Наименование
                        // For example, code "A12" with display name "Milk" prints as "A12 Milk". A
                        // non-empty SpecialName always wins over these combinations.
                        operation.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? (item.Good.Code + " " + item.Good.DisplayName) : item.SpecialName;
                        break;
                    case 3: // Код гуид + Печатное наименование
                        operation.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? (item.Good.Code + " " + item.Good.PrintName) : item.SpecialName;
                        break;
                }
                operation.GroupID = item.Good.GroupID;
                operation.Measure = string.IsNullOrWhiteSpace(item.Measure) ? item.Good.MeasureMain : item.Measure;
                operation.BeerTap = item.BeerTap;
                operation.Discount = CheckDiscount(operation, item, 0);
                // An existing note on a grouped row is kept; the item's note is used only when the
                // row has none.
                operation.Note = string.IsNullOrWhiteSpace(operation.Note) ? item.Note : operation.Note;
                operation.IsPartialMark = item.IsPartialMark;

                // Закупочная цена
                operation.PriceIn = item.Good.PriceIn;

                operation.PriceInNotEdit = item.Good.PriceIn;

                // Zero here means "no attribute price" and lets the good's price be used instead.
                decimal attributePriceOut = 0; // Цена атрибута

                // Если есть атрибут - ставятся данные атрибута
                if (item.Attribute != null)
                {
                    operation.AttributeID = item.Attribute.ID;
                    operation.AttributeValue = item.Attribute.Value;
                    operation.ExpirationDate = item.Attribute.ExpirationDate;
                    // The retail price comes from the object's price group; the purchase price is
                    // read from price group 1.
                    var priceAttributeOut = item.Attribute.Prices?.FirstOrDefault(x => x.PriceGroupID == opData.Object.PriceGroupID);
                    var priceAttributeIn = item.Attribute.Prices?.FirstOrDefault(x => x.PriceGroupID == 1);

                    // Without a matching group price, the operation's own Attribute.PriceOut is
                    // used.
                    attributePriceOut = priceAttributeOut == null ? operation.Attribute.PriceOut : priceAttributeOut.Price;
                    operation.PriceIn = priceAttributeIn == null ? operation.PriceIn : priceAttributeIn.Price;
                    // Without a group-1 price, PriceInNotEdit copies the purchase price kept on
                    // the line above.
                    operation.PriceInNotEdit = priceAttributeIn == null ? operation.PriceIn : priceAttributeIn.Price;
                }

                // The price list is searched only when neither the item nor the attribute supplies
                // a price. If no entry is found, the price stays 0.
                if (item.PriceOut == 0 && attributePriceOut == 0)
                {
                    var priceGoodOut = TeltaRexData.Prices.FirstOrDefault(x => x.PriceGroupID == opData.Object.PriceGroupID && x.GoodID == item.Good.ID);
                    item.PriceOut = priceGoodOut == null ? 0 : priceGoodOut.Price;
                }

                // A nonzero attribute price wins for the unedited retail price as well.
                operation.PriceOutNotEdit = attributePriceOut == 0 ? item.PriceOut : attributePriceOut;

                // A grouped row that already has a price keeps it, unless an attribute price
                // exists.
                decimal priceOut = operation.PriceOut; // Цена розничная

                // Если атрибута нет
                if (operation.PriceOut == 0)
                {
                    // For a new row the item price is used. The result is then rounded to 2 places
                    // away from zero, so 99.995 becomes 100.00.
                    priceOut = item.PriceOut > 0 ? item.PriceOut : item.PriceOut; 
                }

                // Цена розничная
                operation.PriceOut = Math.Round(attributePriceOut == 0 ? priceOut : attributePriceOut, 2, MidpointRounding.AwayFromZero);

                // Если включен режим Секонд Хенд
                if (CurrentSettings_v2.IsSecondHand && discountItem.IsPriceDay)
                {
                    // The second-hand day price replaces the retail price that was just set.
                    operation.PriceOut = CheckPriceOut(operation);
                }

                // Если не указан штриход товара, тогда указать - если есть весовой, взять весовой, нет - обычный
                if (string.IsNullOrWhiteSpace(operation.Barcode))
                {
                    // The weight barcode is preferred whenever the good has one.
                    operation.Barcode = string.IsNullOrWhiteSpace(item.Good.BarcodeWeight)
                        ? item.Good.Barcode
                        : item.Good.BarcodeWeight;
                }

                // Получаем остаток данного товара
                operation.RealQuantity = GoodStore.GetQuantity(opData.store, operation.Good.ID, operation.AttributeID);

                // Количество одной марки из 1 и более марок
                PreparingMarksInOperation(item, operation, out decimal quantityMark);

                decimal quantityGoodPosition = 0; // Количество в позиции

                // A service counts as 1 toward the position limit, unless it uses rate prepayment;
                // in that case the item quantity is used.
                if (operation.Good.TypeID == (int)EGoodType.GoodService)
                {
                    // Количество для лимита 99
                    quantityGoodPosition = operation.Good.Property.RatePrepayment ? item.Quantity : 1;
                }
                else
                {
                    // The mark quantity is used unless the item carries its own quantity. For
                    // example, item quantity 0 and mark quantity 1 gives 1, while item quantity
                    // 2.5 gives 2.5.
                    quantityGoodPosition = quantityMark;
                    quantityGoodPosition = item.Quantity == 0 ? quantityGoodPosition : item.Quantity;
                }

            // A grouped row adds to its quantity, so 2 + 1 gives 3. A new row takes the added
            // amount as is.
            operation.Quantity = isDisplay ? operation.Quantity +  quantityGoodPosition : quantityGoodPosition;

            operation.Set = item.Set;

                operation.Subscription = item.Subscription;

                operation.VatInGroup = item.Good.VAT;
                operation.VatOutGroup = item.Good.VAT;

            // A nonzero organization VAT group replaces only the outgoing VAT; the incoming VAT
            // stays the good's.
            if (opData.Organization.VatGroupID != 0)
            {
                var vat = VAT.Get(opData.Organization.VatGroupID);
                    operation.VatOutGroup = vat;
                }

                PreparingCurrencyInOperation(operation);

                // Расчеты
                operation.VatIn = methodsOperations.CalcVatInSum(bsCurrentOperation);
                // The prices, quantity and VAT groups are set above, before these calculations
                // receive bsCurrentOperation.
                operation.VatOut = methodsOperations.CalcVatOutSum(bsCurrentOperation);
                operation.GoodTotal = methodsOperations.CalcTotalWithDiscount(bsCurrentOperation);

                // Инфо блок с информацией по количеству в цветном виде
                lblInfo.Text = GetInfoText(operation.AttributeValue, operation.DisplayName, operation.PriceOutNotEdit,false);

                // Подстановка текущего партнера по дисконтной карте
                PreparingPartnerInOperation(operation);

                FillComponents(operation);

                // The search text is included in the message only when the good was found by
                // search. The message is written to the log after the printing steps.
                var messageSuccess = string.IsNullOrWhiteSpace(textSearch) ? string.Format(Lang.ТоварДобавленВЧекКоличествеВТекущейСтроке, operation.DisplayName, operation.Quantity) : string.Format(Lang.ТоварДобавленВЧекКоличествеВТекущейСтрокеТекстПоиска,operation.DisplayName, operation.Quantity,textSearch);

                // Вызываем модификаторы, если они предусмотрены для товара
                SelectModifiers(operation, item);

                Order.AddUpdatePosition(opData.Order, operation, true);

                // Добавление товара на расширенный дисплей
                DeviceDisplay.RequestDisplayClient($"{operation.DisplayName} {operation.AttributeValue}", $"{operation.Quantity} * {operation.PriceOut} = {operation.GoodTotal:F2}");

                // The fast-print detail carries only the quantity just added, not the row total.
                // For example, it prints 1 when the row goes from 2 to 3. The steps after this
                // await run once the check finishes.
                await CheckFastPrint(new ReceiptDetail
                {
                    PositionID = operation.ID,
                    GoodID = operation.Good.ID,
                    AttributeID = operation.AttributeID,
                    Quantity = quantityGoodPosition,
                }, EPrintingReason.SoldGood);


            // The label uses the same added quantity and the final retail price.
            Reporting.TryPrintLabelAfterSelectGood(operation.Good, quantityGoodPosition, operation.PriceOut);

            CheckRow();

            // The deferred receipt is saved with the updated rows.
            DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);

                // Записываем в лог о добавлении товара
                ApplicationLog.AddRecord(messageSuccess, ELogStatus.Information);

            PreparingCookDetails(item, operation);

                // The sound plays only after every earlier step has finished without returning.
                PlaySound.GetGoodSound();

                // Очистка поиска
                tbSearch.Clear();

        }
        #endregion


    }

    //Методы событий
    public class MethodsShopStatic
    {
        /// <summary>
        /// The method is async void, so callers cannot await it or observe its failures.
        /// </summary>
        public async void RequestDisplayQRAsync(List<DevicesCOM> devicesCOM, CancellationTokenSource cts, string message)
        {
            // Every exception is caught and discarded, including cancellation, so a failed send
            // has no visible effect.
            try
            {
                var cancellationToken = cts.Token;
                // The method returns at once if the request was cancelled before it started.
                if (cts.IsCancellationRequested || cts.Token.IsCancellationRequested)
                {
                    return;
                }
                // A token cancelled before the task starts stops the send from running. The
                // resulting exception is swallowed by the catch.
                await Task.Run((() =>
                {
                    // The send runs on the thread pool, which keeps the caller's thread free while
                    // the device is written.
                    DisplayClientService.SendTextDisplayQR(devicesCOM, cts.Token, message, true);
                }), cts.Token);
            }
            catch (Exception e)
            {
            }
        }
    }


}
