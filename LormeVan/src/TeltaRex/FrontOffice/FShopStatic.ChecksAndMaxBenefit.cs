/*
 * Gathers the sale form's steps before payment: building the kitchen print data, adding up
 * bonuses, and deciding whether a sale may go ahead. Those checks cover the note, the order
 * status, each basket line and the marks, and the form can also apply or undo a group-based
 * benefit discount. CheckOperation walks bsOpWithRules and may ask for age confirmation once. It
 * then calls TryApplyMaxBenefit, which either reuses that dialog's result or opens a second one
 * before ApplyMaxBenefitDiscount raises line discounts. Each raised discount is recorded in
 * _maxBenefitRestore with its previous value: ClosePayPanel restores from that list, while
 * ClearOperation only empties it. opData, bsOpWithRules, bsCurrentOperation and printData are form
 * state shared by all these methods.
 */
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.BusinesLogic.TelraTix;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.BarcodeInput_v2;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Modules.FrontOffice;
using LormeVan.Modules.FrontOffice.Models;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using Label = System.Windows.Forms.Label;

namespace LormeVan.TeltaRex.FrontOffice
{
	public partial class FShopStatic : TeltaRexFormFront
	{
        private bool OperationDataCollectionForKitchen(out int maxDocNumber)
        {
            // Reset before the loop because ReceiptPrintItem.Add receives this flag by ref and may
            // set it for any line.
            opData.IsNotPrintGood = false;
            // A result of 0 counts as failure: the method returns false with maxDocNumber left at
            // 0, and nothing is added to printData.
            maxDocNumber = Operations.MaxDocNumber(opData.Object.ID, opData.TypeOperation);
            if (maxDocNumber == 0)
            {
                return false;
            }

            opData.CurrentDocDate = DateTime.Now;
            opData.CurrentDoc = maxDocNumber;
            decimal remainRoundSum = opData.RemainRoundSum;
            foreach (Operation op in bsOpWithRules)
            {
                // Lines with a zero quantity add nothing to the print data.
                if (op.Good?.ID != 0 && !(op.Quantity == 0m))
                {
                    ReceiptPrintItem.Add(opData, op, ref opData.IsNotPrintGood);
                    if (op.Modifiers != null && op.Modifiers.Count > 0)
                    {
                        foreach (LormeVan.BusinesLogic.Item modifier in op.Modifiers)
                        {
                            // printData.Goods keeps one entry per good ID, so a modifier or good
                            // already added by an earlier line is skipped. For example, two lines
                            // of good 12 add it once.
                            if (printData.Goods.FirstOrDefault(g => g.ID == modifier.Good.ID) == null)
                            {
                                printData.Goods.Add(modifier.Good);
                            }
                        }
                    }
                    if (printData.Goods.FirstOrDefault(g => g.ID == op.Good.ID) == null)
                    {
                        printData.Goods.Add(op.Good);
                    }
                }
            }
            // Partner, object, organization, users and VAT rates are appended once per call after
            // the loop. This method does not clear printData, so a repeated call appends them
            // again.
            printData.Partners.Add(opData.Partner);
            printData.Objects.Add(opData.Object);
            printData.Organizations.Add((Organization_v3)opData.Organization);
            printData.Users.AddRange(TeltaRexData.Users.ToList());
            printData.VATs.AddRange(TeltaRexData.VATs.ToList());
            return true;
        }

        private void PreparingTables()
        {
            methodsOperations.GetDataTableOperations(ref dtOperations);
        }

        /// <summary>
        /// The arguments pick one of three modes, checked in this order: a line adds its discounted
        /// total to BonusesSum, a positive CurrentSum may subtract a paid amount, and IsFinish
        /// turns the accumulated base into the bonus.
        /// </summary>
        private void CalcBonuses(Operation op, decimal CurrentSum = 0m, bool IsFinish = false)
        {
            if (!CurrentSettings_v2.UseBonuses)
            {
                return;
            }

            // The service setting decides whose sales are counted. One service counts only
            // non-default clients, another only the default client, and three services skip the
            // calculation. Any other value falls through to the calculation.
            switch ((EBonusesService)CurrentSettings_v2.BonusesService)
            {
                case EBonusesService.ShopForIndividual:
                    if (opData.Partner.IsDefaultClient)
                    {
                        return;
                    }
                    break;
                case EBonusesService.StorinoCards:
                case EBonusesService.ExternalServices:
                case EBonusesService.PromiumCode:
                    return;
                case EBonusesService.ShopForYurYaur:
                    if (!opData.Partner.IsDefaultClient)
                    {
                        return;
                    }
                    break;
            }
            // A client refund zeroes the accumulated sum, whatever arguments were passed.
            if (opData.TypeOperation == (int)ECodeOperationType.RefundClient)
            {
                BonusesSum = decimal.Zero;
                return;
            }
            if (op != null)
            {
                if (op.Discount == 0m)
                {
                    BonusesSum += op.PriceOut * op.Quantity;
                }
                else
                {
                    // Discount is a percentage of the unit price: price 200, discount 10 and
                    // quantity 3 give (200 - 20) * 3 = 540 added.
                    BonusesSum += (op.PriceOut - op.PriceOut * op.Discount / 100m) * op.Quantity;
                }
                return;
            }
            if (CurrentSum > 0m)
            {
                // Only when MethodBonuses is 1 is the amount taken out of the base before the
                // finish step; with any other value a positive CurrentSum changes nothing.
                if (Configuration_v2.GetInt("MethodBonuses") == 1)
                {
                    BonusesSum -= CurrentSum;
                }
                return;
            }
            if (IsFinish)
            {
                // The base becomes the bonus: base 540 with PercentBonusGood 5 gives 27. With
                // RoundBonuses on, Math.Round rounds to 0 decimals, using banker's rounding for .5
                // values.
                BonusesSum = BonusesSum * PercentBonusGood / 100m;
                if (Configuration_v2.GetBool("RoundBonuses"))
                {
                    BonusesSum = Math.Round(BonusesSum, 0);
                }
            }
        }

        private void ChangeBonusesManual()
        {
            // The first payment with pay type 5 supplies the amount; without such a payment the
            // method does nothing.
            Payment_v2 payment_v = opData.Payments.FirstOrDefault((Payment_v2 p) => p.PayType == 5);
            if (payment_v == null)
            {
                return;
            }

            // The card balance is updated first; the local bonus record is inserted only after
            // that succeeds.
            if (!LormeVan.BusinesLogic.TelraTix.MethodsTelraTix.AddBalance(opData.Partner.CardNumber, opData.Partner.UniqueCode, payment_v.PaySum, opData.Object.DisplayName, false))
            {
                string errorMessage = string.Format(Lang.НеуспешноеВнесениеСписаниеБонусовНаСчетПартнераДляМегаХенд, payment_v.PaySum, opData.Partner.CardNumber);
                ApplicationLog.AddRecord(errorMessage, ELogStatus.Error, "TeltaRex Commerce");
                MessageFront.Show(errorMessage, "", "", "Понятно", "");
                return;
            }
            // An insert result of 0 is treated as failure, and the in-memory balance is then left
            // unchanged.
            if (Bonuses.InsertBonuse(opData.Partner.ID, payment_v.PaySum, opData.Object.ID, Lang.РучноеВнечесениеСписениеБонусовИзФронта, "", EBonuseStatus.Active) == 0)
            {
                MessageFront.Show(string.Format(Lang.НеУдалосьВыполнитьВнесениеСписаниеБонусовНаСумму, payment_v.PaySum), "", "", "Понятно", "");
                return;
            }
            // The in-memory balance and the client label change only after both steps succeed; the
            // label shows the balance with two decimals.
            opData.Partner.Bonuses += payment_v.PaySum;
            lblClient.Text = Lang.Partner + $": {opData.Partner.DisplayName} [{opData.Partner.Bonuses:F2}]";
            MessageFront.Show(string.Format(Lang.ВыполненоВнесениеСписаниеБонусовНаСумму, payment_v.PaySum), "", "", "Понятно", "");
        }

        private bool CheckNote()
        {
            // Returns false only when settings require a note, none is set, and the note dialog
            // still leaves it blank. A whitespace-only note counts as blank.
            if (!CurrentSettings_v2.SpecifyNote)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(opData.Note))
            {
                return true;
            }
            OpenNote(ENoteType.Common);
            if (string.IsNullOrWhiteSpace(opData.Note))
            {
                MessageFront.Show(Lang.УказаниеПримечанияОбязательно, "", "", "Понятно", "");
                return false;
            }
            return true;
        }

        private bool CheckOrderStatus(bool isChangeOrder = false)
        {
            // The two named modes have their own checks; every other front mode value goes to the
            // delivery check.
            switch ((EFrontMode)CurrentSettings_v2.FrontMode)
            {
                case EFrontMode.AtGame:
                    return CheckAtGameOrderStatus(isChangeOrder);
                case EFrontMode.Restaurant:
                    return CheckRestarauntOrderStatus(isChangeOrder);
                default:
                    // isChangeOrder is passed on for delivery mode as well.
                    return CheckDeliveryOrderStatus(isChangeOrder);
            }
        }

        private bool CheckDeliveryOrderStatus(bool isChangeOrder = false)
        {
            Order order = opData.Order;
            if (order == null)
            {
                // With no order attached, front mode 1 lets the operation go on; any other mode
                // refuses it with a message.
                if (CurrentSettings_v2.FrontMode == 1)
                {
                    return true;
                }
                MessageFront.Show(Lang.НеУдалосьПолучитьСтатусТекущегоЗаказа, "", "", "Понятно", "");
                return false;
            }

            // Each status either returns or breaks to the refusal at the end. For example,
            // OnTheWay without a change breaks and is refused, Completed and unpaid without a
            // change returns true, and any unlisted status is refused.
            switch ((EOrderStatus)order.Status)
            {
                case EOrderStatus.Pending:
                    return true;
                case EOrderStatus.Cancel:
                    // A cancelled order passes when no change is requested, but a change is
                    // refused.
                    if (!isChangeOrder)
                    {
                        return true;
                    }
                    MessageFront.Show(Lang.ДляЗаказаВыданПречекИзменениеЗаказаЗапрещено, "", "", "Понятно", "");
                    return false;
                case EOrderStatus.OnTheWay:
                case EOrderStatus.ColectedItems:
                    if (isChangeOrder)
                    {
                        MessageFront.Show(string.Format(Lang.ИзменениеЗаказаЗапрещеноСостоянияЗаказа, opData.Order.StatusName), "", "", "Понятно", "");
                        return false;
                    }
                    break;
                case EOrderStatus.Completed:
                    if (!isChangeOrder)
                    {
                        if (opData.Order.IsPaid)
                        {
                            MessageFront.Show(string.Format(Lang.ЗаказУжеОплаченНеВозможноПриТекущемСостоянииЗаказа, opData.Order.StatusName), "", "", "Понятно", "");
                            return false;
                        }
                        return true;
                    }
                    break;
                // A closed order is refused whether paid or not; a paid one just gets its own
                // message first.
                case EOrderStatus.DeliveredAndClosed:
                    if (opData.Order.IsPaid)
                    {
                        MessageFront.Show(Lang.ЗаказЗакрытИОплачен, "", "", "Понятно", "");
                        return false;
                    }
                    break;
            }
            MessageFront.Show(string.Format(Lang.НеВозможноПриТекущемСостоянииЗаказа, opData.Order.StatusName), "", "", "Понятно", "");
            return false;
        }

        private void SetCatchReceipt()
        {
            // The list is created on first use and cleared on each call, so the snapshot always
            // replaces the earlier lines instead of adding to them.
            if (catchReceipt.receiptDetails == null)
            {
                catchReceipt.receiptDetails = new List<ReceiptDetail>();
            }
            catchReceipt.receiptDetails.Clear();
            foreach (Operation item in bsCurrentOperation)
            {
                ReceiptDetail receiptDetail = new ReceiptDetail();
                receiptDetail.GoodID = item.Good.ID;
                receiptDetail.AttributeID = item.AttributeID;
                receiptDetail.TypeID = item.TypeID;
                receiptDetail.Quantity = item.Quantity;
                receiptDetail.PriceOut = item.PriceOut;
                receiptDetail.Discount = item.Discount;
                receiptDetail.Marks = item.Marks;
                // The note is always stored empty, so line notes are not kept in the snapshot.
                receiptDetail.Note = string.Empty;
                catchReceipt.receiptDetails.Add(receiptDetail);
            }
        }

        private void GetCatchReceipt()
        {
            // A null list means no snapshot was ever taken.
            if (catchReceipt.receiptDetails == null)
            {
                return;
            }
            // The cached lines are loaded only into an empty basket, so they are never merged with
            // existing lines.
            if (bsCurrentOperation.Count < 1)
            {
                FillDataReceipt(catchReceipt);
                ApplicationLog.AddRecord(Lang.ДобавленыТоварыВОперациюИзКэша, ELogStatus.Information, "TeltaRex Commerce");
            }
        }

        private void ClearOperation(string docNumber = "", bool isClear = true, EDeferReceiptPath defereReceiptPath = EDeferReceiptPath.Root)
        {
            lblInfo.Text = string.Empty;
            lblDocInfo.Text = string.Empty;
            tlpMain.Enabled = true;
            opData.SetDefaultValueInShop();
            // Bonus and prepayment balances on the partner are zeroed after the shop defaults are
            // applied.
            opData.Partner.Bonuses = decimal.Zero;
            opData.Partner.BonusesAfter = decimal.Zero;
            opData.Partner.BonusesToChange = decimal.Zero;
            opData.Partner.Prepayments = decimal.Zero;
            opData.Partner.PrepaymentsToChange = decimal.Zero;
            // The deferred receipt is stored from the current lines and moved under docNumber to
            // the chosen path. This runs before the lines are cleared below.
            DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);
            DeferReceipt.MoveDeferReceipt(docNumber, defereReceiptPath);
            // Lines are removed only in front mode 1 and when isClear is true; in every other case
            // bsCurrentOperation keeps its lines.
            if (CurrentSettings_v2.FrontMode == 1 && isClear)
            {
                bsCurrentOperation.Clear();
            }
            // The benefit list is emptied without restoring the old discounts.
            _maxBenefitRestore.Clear();
            dtOperations.Rows.Clear();
            lblEmployee.Visible = false;
            // Switches back to the default partner, then CheckRow(null) recalculates the form.
            CheckPartner(opData.defaultPartner);
            CheckRow(null);
            AdvertisingDisplayClient();
            if (IsVisiblePriceRules)
            {
                CancelPricesRules();
            }
        }

        /// <summary>
        /// The marks are held by the receipt lines, so clearing the lines clears them as well.
        /// </summary>
        private void ClearOperation(bool isClearedMarks) => ClearOperation();

        private void ClosePayPanel()
        {
            // This must be read before RestoreMaxBenefit empties the list, because afterwards the
            // count is always 0.
            bool maxBenefitActive = _maxBenefitRestore.Count > 0;
            RestoreMaxBenefit();
            CancelPricesRules();
            opData.TypeOperation = (int)ECodeOperationType.Sale;
            ApplicationLog.AddWarning(Lang.ОтменаОплаты);
            opData.Payments = new List<Payment_v2>();
            opData.ReceiptNumberRefund = string.Empty;
            BlockControls(enable: true, ebarcode: false);
            opData.Rest(0m);
            // When benefit discounts were restored, CheckRow(null) recomputes the totals from the
            // lines; otherwise the total cached in TotalSaleSumCache is put back.
            if (maxBenefitActive)
            {
                CheckRow(null);
            }
            else
            {
                TotalSaleSum = TotalSaleSumCache;
            }
            opData.Total(TotalSaleSum);
            DeviceManager.DeviceDisplay.RequestDisplayClient(Lang.Итого + string.Format("{0:F2}", opData.TotalSum));
            AccessUserID = 0;
            // For the default client the partner is reset and its bonus balance zeroed.
            if (opData.Partner.IsDefaultClient)
            {
                CheckPartner(opData.defaultPartner);
                opData.Partner.Bonuses = 0.0m;
            }
            tbSearch.Focus();
            CheckRow(null);
        }

        private bool CheckOperation()
        {
            string rulesBlockMessage = string.Empty;
            // A pending stop request is consumed: the flag is reset and only this one call returns
            // false.
            if (opData.IsStopOperation)
            {
                opData.IsStopOperation = false;
                return false;
            }

            var isNeedAskAge = CurrentSettings_v2.IsAskAge;

            // Worked out once before the loop, so the age dialog and TryApplyMaxBenefit both use
            // the same answer.
            var maxBenefitRuleIsOpen = IsMaxBenefitOpen();

            bool ageConfirmedByMax = false;
            MaxBenefitFlags ageBenefitFlags = null;
            foreach (Operation op in bsOpWithRules)
            {
                if (op.Good?.ID != 0 || op.AttributeID != 0)
                {
                    // isNeedAskAge is cleared after the first confirmed dialog, so a basket with
                    // several age-checked goods shows it once. Cancelling the dialog stops the
                    // whole check.
                    if (isNeedAskAge && op.Good.Property.AskAge)
                    {
                        using (FRequestAge fRequestAge = new FRequestAge(isReadBarcode: false, isViewCheckBoxConfirmedByMax: false, isOpenRulesMax: maxBenefitRuleIsOpen))
                        {
                            using (BarcodeInput_v2.EnterDeliveryScope(fRequestAge))
                            {
                                if (fRequestAge.ShowDialog(this) != DialogResult.OK)
                                {
                                    return false;
                                }
                            }
                            ageConfirmedByMax = fRequestAge.ConfirmedByMax;
                            ageBenefitFlags = fRequestAge.BenefitFlags;
                            isNeedAskAge = false;
                        }
                    }
                    if (op.Quantity == 0m)
                    {
                        MessageFront.Show(Lang.ВОперацииПрисутствуетТоварыСНулевымКоличеством, "", "", "Понятно", "");
                        return false;
                    }
                    if (!CheckRealQuantity(op))
                    {
                        return false;
                    }
                    // GoodsGroupsPriceNotZero is a comma-separated list of group IDs. With "3,7",
                    // a zero-priced line of group 7 blocks the operation, while a line of group 5
                    // passes.
                    if (op.PriceOut == 0m && !string.IsNullOrWhiteSpace(Array.Find(CurrentSettings_v2.GoodsGroupsPriceNotZero.Split(','), (string i) => i == op.GroupID.ToString())))
                    {
                        MessageFront.Show(Lang.ЗапрещеноПроводитьОперациюЕслиЦенаУТовараНулевая, "", "", "Понятно", "");
                        return false;
                    }
                    if (!methodsOperations.CheckAlcoholSaleDates(op, ref rulesBlockMessage))
                    {
                        MessageFront.Show(rulesBlockMessage, "", "", "Понятно", "");
                        return false;
                    }
                    if (!methodsOperations.CheckAlcoholSaleTime(op, opData.bsGoodProperty, out rulesBlockMessage))
                    {
                        MessageFront.Show(rulesBlockMessage, "", "", "Понятно", "");
                        return false;
                    }
                    // The batch, stock and device checks below apply only when the country setting
                    // is Russia.
                    if (CurrentSettings_v2.Country == (int)LormeVan.Plugins.ECountry.Russia)
                    {
                        if (op.Good.Property.GoodSubType == EGoodSubType.AlcoholicBeverageByBatch && opData.OperType == ECodeOperationType.Sale)
                        {
                            List<OperationAlcohol> gcDocs = new List<OperationAlcohol>();
                            if (!OperationAlcohol.GetQuantities(out gcDocs, op.Good.ID, opData.Object.ID))
                            {
                                MessageFront.Show(string.Format(Lang.НеУдалосьПолучитьКоличествоТовараПоПартии, op.Good.DisplayName), "", "", "Понятно");
                                return false;
                            }
                            decimal batchQuantity = gcDocs.Sum(s => s.Quantity);
                            // A shortfall across batches is only logged; the sale is not blocked
                            // here.
                            if (batchQuantity < op.Quantity)
                            {
                                ApplicationLog.AddRecord(string.Format(Lang.НеДостаточноКоличестваТовараПоПартиямДоступноВПартиях, op.Good.DisplayName, batchQuantity) + string.Format("Товар [{0}] [{1}]", op.Good.ID, op.Good.DisplayName), ELogStatus.Information, "TeltaRex Commerce");
                            }
                        }
                        // Unless AlcoholMinus is set, a sale is refused when the line asks for
                        // more than the store holds, e.g. 3 units against 2 on hand.
                        if (!CurrentSettings_v2.AlcoholMinus && opData.OperType == ECodeOperationType.Sale && op.Good.Property.GoodSubType == EGoodSubType.AlcoholicBeverage)
                        {
                            decimal quantity = GoodStore.GetQuantity(opData.store, op.Good.ID, op.AttributeID);
                            if (op.Quantity > quantity)
                            {
                                MessageFront.Show(Lang.ЗапрещеноПроводитьОперациюДляАлкогольныхТоваровЕслиКоличествоТоваровНаОбъектеМеньшеКоличестваВОперации, "", "", "Понятно", "");
                                return false;
                            }
                        }
                        // Unless AlcoholeSaleNotUTM is set, an alcohol line needs at least one
                        // active UtmDevice with UseUTMSale and at least one active fiscal printer.
                        if (!CurrentSettings_v2.AlcoholeSaleNotUTM && op.Good.Property.GoodSubType == EGoodSubType.AlcoholicBeverage)
                        {
                            if (!DevicesRegistry.OfTypeActive<UtmDevice>().Any((UtmDevice d) => d.UseUTMSale))
                            {
                                MessageBox.Show(Lang.ЗапрещеноПроводитьОперациюCАлкогольнымиТоварымиЕслиНеНастроенУТМ);
                                return false;
                            }
                            if (!PrinterService.ActiveFiscalPrinters().Any())
                            {
                                MessageFront.Show(Lang.ЗапрещеноПроводитьОперациюCАлкогольнымиТоварымиЕслиНетПодключенныхФискальныхРегистраторов, "", "", "Понятно", "");
                                return false;
                            }
                        }
                    }
                }
            }

            // The benefit step runs only after every line has passed; any earlier return skips it.
            TryApplyMaxBenefit(maxBenefitRuleIsOpen, ageConfirmedByMax, ageBenefitFlags);
            return true;
        }

        private bool IsMaxBenefitOpen()
        {
            // Returns true only when the setting is on, the country is Russia, the operation is a
            // sale, and the loaded settings report an open rule for the current time and the
            // basket's group IDs.
            if (!CurrentSettings_v2.IsAskBenefitMAX)
            {
                return false;
            }
            if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Russia) return false;
            if (opData.OperType != ECodeOperationType.Sale) return false;
            var settings = MaxBenefitSettings.Load(readFromDB: false);
            return settings.HasOpenRule(DateTime.Now, BenefitGroupIds());
        }
        #region === Workflow MAX ===
        /// <summary>Список ID групп позиций корзины.</summary>
        private List<int> BenefitGroupIds()
        {
            var ids = new List<int>();
            if (bsOpWithRules == null) return ids;
            foreach (Operation op in bsOpWithRules)
            {
                // Empty, zero-quantity and price-locked lines are left out. Each group ID is added
                // once, in order of first appearance.
                if (op.Good == null || op.Good.ID == 0 || op.Quantity == 0m) continue;
                if (IsPriceChangeLocked(op)) continue;
                if (!ids.Contains(op.GroupID)) ids.Add(op.GroupID);
            }
            return ids;
        }

        private bool IsPriceChangeLocked(Operation op)
        {
            // A null line is never locked.
            if (op == null) return false;
            // With common group settings, a group flagged IsNotAllowedChangePrice is locked, and a
            // null goodsGroups locks nothing. Otherwise the comma list GoodsGroupsChangePrice
            // decides: "4,9" locks group 9.
            if (CurrentSettings_v2.IsCommonGoodsGroupSettings)
            {
                return goodsGroups != null && goodsGroups.Any(g => g.ID == op.GroupID && g.IsNotAllowedChangePrice);
            }
            if (string.IsNullOrEmpty(CurrentSettings_v2.GoodsGroupsChangePrice)) return false;
            foreach (string token in CurrentSettings_v2.GoodsGroupsChangePrice.Split(','))
            {
                if (token == op.GroupID.ToString()) return true;
            }
            return false;
        }

        private void TryApplyMaxBenefit(bool rulesOpen, bool ageByMax, MaxBenefitFlags ageFlags)
        {
            if (!rulesOpen) return;
            // A benefit confirmed in the age dialog is reused. Otherwise a second dialog asks for
            // it, and cancelling or not confirming leaves prices unchanged.
            MaxBenefitFlags flags = ageByMax ? ageFlags : null;
            if (flags == null)
            {
                using (var f = new FRequestAge(isReadBarcode: false, isViewCheckBoxConfirmedByMax: true, isOpenRulesMax: false))
                {
                    using (BarcodeInput_v2.EnterDeliveryScope(f))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK || !f.ConfirmedByMax) return;
                    }
                    flags = f.BenefitFlags;
                }
            }
            if (flags == null) return;
            ApplyMaxBenefitDiscount(flags);
        }

        private void ApplyMaxBenefitDiscount(MaxBenefitFlags flags)
        {
            // Earlier benefit discounts are undone first, so repeated calls never stack and each
            // line is compared with its own original discount.
            RestoreMaxBenefit();
            if (bsOpWithRules == null) return;
            MaxBenefitSettings settings = MaxBenefitSettings.Load(readFromDB: false);
            DateTime now = DateTime.Now;
            int changed = 0;
            foreach (Operation op in bsOpWithRules)
            {
                if (op.Good == null || op.Good.ID == 0 || op.Quantity == 0m) continue;
                if (IsPriceChangeLocked(op)) continue;
                decimal percent = settings.MatchPercent(now, flags, op.GroupID);
                // A discount is only ever raised: a line at 10% keeps it against a 7% match, while
                // a 15% match replaces it and records 10 for restoring.
                if (percent <= op.Discount) continue;
                _maxBenefitRestore.Add((op, op.Discount));
                op.Discount = percent;
                changed++;
            }
            // Totals are recomputed and the grid refreshed only when at least one line changed.
            if (changed == 0) return;
            CheckRow(bsOpWithRules);
            dgvOperation.Refresh();
            ApplicationLog.Add("Льгота MAX: скидка на " + changed + " поз.");
        }

        private void RestoreMaxBenefit()
        {
            foreach ((Operation op, decimal old) in _maxBenefitRestore)
            {
                op.Discount = old;
                // GoodTotal is recomputed here from the restored discount, because this method
                // makes no CheckRow call.
                op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity, true);
            }
            _maxBenefitRestore.Clear();
        }
        #endregion
        private bool CheckMarkBeforePay()
        {
            // A setting of 0 turns the mark check off, and capture-loss operations skip it.
            if (CurrentSettings_v2.TypeCheckMarkChZ == 0)
            {
                return true;
            }
            if (opData.OperType == ECodeOperationType.CaptureLoss)
            {
                return true;
            }

            IEnumerable<Operation> enumerable = bsCurrentOperation.List.OfType<Operation>();
            // Checks every line in bsCurrentOperation, not the rule-applied list used by the other
            // checks.
            UniversalResponse universalResponse = new ChzCommonHelper(opData, enumerable).Check();
            if (universalResponse.IsResult)
            {
                return true;
            }

            // The response code picks the reaction: 3 opens a dialog with the returned code, -1, 4
            // and 5 show the description, and any other code fails without a message. Every failed
            // check returns false.
            switch (universalResponse.CustomCode)
            {
                case 3:
                    {
                        using (FCheckMarkRR fCheckMarkRR = new FCheckMarkRR((Code)universalResponse.Data, universalResponse.Note, universalResponse.Description, false))
                        {
                            fCheckMarkRR.ShowDialog(this);
                            return false;
                        }
                    }
                case -1:
                case 4:
                case 5:
                    MessageFront.Show(universalResponse.Description, "", "", "Понятно", "");
                    return false;
                default:
                    return false;
            }
        }
    }
}
