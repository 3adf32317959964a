/*
 * Provides the front-office commands of the sale window. It prints Z reports on fiscal printers,
 * reconciles the card terminal, reloads saved documents or the newest deferred receipt into the
 * current operation, applies a receipt discount, adjusts bonuses, programs and reads scales,
 * toggles the favourites panel, and previews price rules. The methods share the form's opData, the
 * bsCurrentOperation lines and the bsOpWithRules preview source. Each method that fills the
 * operation adds items through AddItemInOperation and then calls CheckRow once. The partner is
 * loaded before the lines in both OpenDocuments and GetLastReceipt.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Net.Security;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ClosedXML.Excel;
using Dadata;
using LormeVan.BusinesLogic;

using LormeVan.Database;
using LormeVan.DeviceManager;
using EReceiptType = LormeVan.DeviceManager.EReceiptType;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Modules.FrontOffice;
using LormeVan.Modules.FrontOffice.Models;
using LormeVan.Plugins;
using LormeVan.UI;
using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        #region Отправка команд на устройства

        /// <summary>
        /// Отправка запроса на печать Z-отчета
        /// </summary>
        private async void ActionReportZAsync()
        {
            // Keeps active fiscal printers that are not flagged IsNotFiscalPrint and whose print
            // type is not PrintOperScreen. ToList fixes the set before any await in the loop.
            var fiscalPrintDevices = PrinterService.ActiveFiscalPrinters().Where(d => !d.IsNotFiscalPrint && d.PrintType != (int)EReportPrintType.PrintOperScreen).ToList();

            if (!fiscalPrintDevices.Any())
                return;

            // The shared flag starts true. When FiscalReportShow is 2 the cashier is asked, and
            // answering no only clears the flag; the Z report is still sent to every printer
            // below.
            CurrentSettings_v2.IsFiscalReportPrintResult = true;

            if (CurrentSettings_v2.FiscalReportShow == 2 && !MessageFront.ShowBool(Resources.Lang.ВывестиНаПечатьZОтчёт, "", Resources.Lang.Вывести, "", Resources.Lang.Нет))
                CurrentSettings_v2.IsFiscalReportPrintResult = false;

            foreach (var device in fiscalPrintDevices)
            {
                // A new DataTemplate per device carries the status text into PrintReportAsync, and
                // Receipts, ReportCashSum and ReceiptNumber back out of it.
                var dataTemp = new DataTemplate
                {
                    opData = this.opData,
                    Response = $"{device.Name}: {Resources.Lang.ВыполняетсяПечатьZОтчёта}"
                };

                MessageFront.ShowInfo(dataTemp.Response, opData, device.Name);

                // The first failed printer ends the whole method after showing whatever Response
                // the call left. Later printers get no Z report, and no Receipt record is written
                // for the failed one.
                if (!await PrinterService.PrintReportAsync(device, dataTemp, EReceiptType.ReportZ))
                {
                    MessageFront.CloseInfo(opData);
                    MessageFront.Show(dataTemp.Response, device.Name, "", "Понятно");

                    return;
                }

                MessageFront.CloseInfo(opData);
                //Вывод информационного окна со сменой для Штриха-М
                if (device.Driver == (int)EModelDevice.Shtrih_Light && device.IsUnloadDriver)
                {
                    var rc = new Receipts();
                    if (rc.GetShiftInfo(device.Name, opData.Object.ID))
                        using (var f = new FShiftInfo(rc)) { f.ShowDialog(this); }
                }
                else if (CurrentSettings_v2.FiscalReportShow != 0 && dataTemp.Receipts != null)
                    using (var f = new FShiftInfo(dataTemp.Receipts)) { f.ShowDialog(this); }

                // Records the Z report for this object and device, using the cash sum and receipt
                // number returned by the print. It is reached only after a successful print.
                new Receipt(opData.Object.ID, dataTemp.ReportCashSum, device.Name).ReportZ(dataTemp.ReceiptNumber);
            }
        }

        /// <summary>
        /// Runs a reconciliation on the first active card terminal, prints the result as a service
        /// document on the first active fiscal printer, then records a Z report with a cash sum of
        /// 0. Returns true only if every step passes. It returns false when there is no terminal,
        /// no printer, a failed call or an exception.
        /// </summary>
        private async Task<bool> ActionTerminalReportZAsync()
        {
            try
            {
                var pos = PosService.ActiveCardTerminals().FirstOrDefault();
                if (pos == null)
                    return false;

                var dataTemp = new DataTemplate
                {
                    Response = $"{Resources.Lang.НачатаПроцедураСнятияСверкиИтоговПоТерминалу}: {pos.Name}"
                };

                MessageFront.ShowInfo(Resources.Lang.НачатаПроцедураСнятияСверкиИтоговПоТерминалу, opData, pos.Name);

                // The same dataTemp goes to both the terminal and the printer call; on either
                // failure its Response is the text the cashier sees.
                bool ok = await PosService.TerminalReportZAsync(pos, dataTemp);
                if (!ok)
                {
                    MessageFront.CloseInfo(opData);
                    MessageFront.Show(dataTemp.Response, "", "", "Понятно");
                    return ok;
                }

                // With no fiscal printer the method returns false even though the terminal
                // reconciliation has already completed.
                var fiscalPrintDevice = PrinterService.ActiveFiscalPrinters().FirstOrDefault();
                if (fiscalPrintDevice == null)
                    return false;

                dataTemp.Response = AppLogs.MessageLog(Resources.Lang.НачатаПроцедураПечатиСверкиИтоговПоТерминалуНа + fiscalPrintDevice.Name);

                MessageFront.ShowInfo(dataTemp.Response, opData, fiscalPrintDevice.Name);

                ok = await PrinterService.PrintServiceDocAsync(fiscalPrintDevice, dataTemp, EReceiptTemplateType.ВнесениеВыплатаСуммы);
                if (!ok)
                {
                    MessageFront.CloseInfo(opData);
                    MessageFront.Show(dataTemp.Response, "", "", "Понятно");
                    return ok;
                }

                // The cash sum is 0 here, unlike ActionReportZAsync, which passes the printer's
                // ReportCashSum.
                new Receipt(opData.Object.ID, 0, fiscalPrintDevice.Name).ReportZ(dataTemp.ReceiptNumber);
                return true;
            }
            catch (Exception ex)
            {
                MessageFront.CloseInfo(opData);
                MessageFront.Show(AppLogs.MessageLog(ex, data.Response), "", "", "Понятно");
                return false;
            }
            finally
            {
                // Runs on every exit, including early returns that never closed the info window.
                // After a failure CloseInfo can therefore run twice.
                MessageFront.CloseInfo(opData);
            }
        }
        #endregion

        #region Операции с документами
        /// <summary>
        /// Rebuilds the sale lines from a stored document looked up by prefix, number, object,
        /// operation type and machine name. Price, quantity and discount come from each document
        /// line. Any exception is logged silently, and lines added before it stay in the operation.
        /// </summary>
        private void LoadDocument(int DocObjectID, int DocNumber, string DocPrefix, int DocOperType, string MachineName)
        {
            try
            {
                var document = BusinesLogic.Document.GetDocument(DocPrefix, DocNumber, DocObjectID, DocOperType, MachineName);
                foreach (var f in document.Items)
                {
                    // Lines whose good no longer resolves are skipped without notice.
                    if (!Good_v3.Get(f.GoodID, out var good))
                        continue;
                    var item = new Item(good)
                    {
                        PriceOut = f.PriceOut,
                        Quantity = f.Quantity,
                        Discount = f.Discount,
                    };

                    // Goods with IsRequiredMark are skipped, so marked goods are never reloaded
                    // from a document.
                    if (item.IsRequiredMark)
                        continue;

                    // An attribute is attached only for a positive AttributeID, and its price is
                    // set equal to the line's PriceOut.
                    if (f.AttributeID > 0)
                    {
                        item.Attribute = new GoodAttribute_v3
                        {
                            ID = f.AttributeID,
                            PriceOut = f.PriceOut,
                            Value = f.AttributeValue
                        };
                    }
                    AddItemInOperation(item, null);
                    // In FoodStore mode with an open order, each line is written to the order
                    // right away. It uses whatever rows are current in bsOrders and
                    // bsCurrentOperation after the add.
                    if (CurrentSettings_v2.FrontMode == TeltaRexEFrontMode.FoodStore && opData.Order != null)
                        Order.AddUpdatePosition((Order)bsOrders.Current, (Operation)bsCurrentOperation.Current, false);
                }
                // Row state is refreshed once after all lines rather than per item.
                CheckRow(null);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [FShopStatic.LoadDocument]", ELogStatus.Information, silent: true);
            }
        }

        /// <summary>
        /// Default clients are refused first. A failed log write is treated as a database access
        /// problem and stops the operation before any dialog opens.
        /// </summary>
        private void BonusesInOut()
        {

            if (opData.Partner.IsDefaultClient)
            {
                MessageFront.Show(Resources.Lang.ДляПартнёраПоУмолчаниюНеВозможноНачислениеБонусов);
                return;
            }
            if (!ApplicationLog.AddRecord(false, Resources.Lang.ВыбранаОперацияВнесенияСписаниеБонусов, ELogStatus.Information, "TeltaRex Commerce"))
            {
                MessageFront.Show(Resources.Lang.ПроблемыСДоступомКБазеДанныхПожалуйстаОбратитесьКСпециалисту);
                return;
            }
            GetDarkPanel();
            FPay_v2 fPay = new FPay_v2(opData);
            // On cancel the dark overlay is hidden and the pay panel closed. On OK the bonus
            // change is applied through ChangeBonusesManual and only the overlay is hidden.
            if (fPay.ShowDialog(this) != DialogResult.OK)
            {
                HideDarkPanel();
                ClosePayPanel();
                return;
            }

            ChangeBonusesManual();
            HideDarkPanel();
        }

        /// <summary>
        /// Применить общую скидку на чек.
        /// </summary>
        private void DiscountReceipt()
        {
            // The DiscountReceipt configuration key defaults to false, so this discount is blocked
            // unless that key is enabled.
            if (!Configuration_v2.GetBool("DiscountReceipt", false))
            {
                MessageFront.Show(Resources.Lang.НеДостаточноПравДоступаДляВыполненияДаннойОперации);
                return;
            }
            if (!CheckOrderStatus(true))
                return;

            // A value already typed in the search box is used directly as the discount input. Only
            // an empty box opens FCheckPrice in CommonDiscount mode.
            string barcode = tbSearch.Text;
            if (string.IsNullOrWhiteSpace(barcode))
            {
                using (var f = new FCheckPrice(ETypeEnterValue.CommonDiscount, true, ""))
                {
                    if (f.ShowDialog(this) != DialogResult.OK)
                    {
                        // Cancelling the dialog clears the search box, as the success path does
                        // after applying the discount.
                        tbSearch.Text = string.Empty;
                        return;
                    }
                    barcode = f.NewValueSpecial;
                }
            }
            DiscountReceipt(barcode, true);
            tbSearch.Text = string.Empty;
        }
        /// <summary>
        /// Команда на запуск процедуры программирования товаров в весы.
        /// </summary>
        private async void LoadScaleAsync()
        {
            // Programs each active scale in turn and collects each non-empty LastLoadSummary. The
            // first failure shows a fixed message and returns, so later scales are not loaded and
            // no summary is shown.
            var scales = DevicesRegistry.OfTypeActive<ScaleDevice>().ToList();

            if (!scales.Any())
            {
                return;
            }

            string summary = string.Empty;

            foreach (var device in scales)
            {
                var dataTemp = new DataTemplate { Response = $"{Resources.Lang.НачатаПроцедураЗагрузкиВесов}: {device.Name}" };

                MessageFront.ShowInfo(dataTemp.Response, opData, device.Name);

                if (!await ScaleService.ProgrammingAsync(device, dataTemp))
                {
                    MessageFront.CloseInfo(opData);
                    dataTemp.Response = Resources.Lang.НеУдалосьКорректноЗавершитьВыгрузкуТоваровВВесы;
                    MessageFront.Show(dataTemp.Response, device.Name, "", "Понятно");
                    return;
                }

                // The summary is read right after each call. For example, scales A and B with
                // summaries s1 and s2 yield the success text followed by "\nA. s1\nB. s2".
                if (!string.IsNullOrWhiteSpace(ScaleService.LastLoadSummary))
                    summary += "\n" + device.Name + ". " + ScaleService.LastLoadSummary;
            }

            MessageFront.CloseInfo(opData);
            MessageFront.Show(Resources.Lang.ВыгрузкаТоваровВВесыУспешноЗавершена + summary, "", "", "Понятно");
        }
        #endregion

        #region Правила скидок и бонусов
        /// <summary>
        /// Previews loyalty rules on clones of the operation lines so the real sale is untouched
        /// until the preview is cancelled; a second call while the preview is shown does nothing.
        /// </summary>
        /// <summary>The price rules, read afresh from [PricesRules] on each use.</summary>
        private MethodsRules LoyalityRule => new MethodsRules(CurrentSettings_v2.dsGlobalData);

        private void ApplyPricesRules(bool isNotUseRules = false, StringBuilder sbActiveRules = null)
        {
            // While the preview is shown, IsVisiblePriceRules makes every further call return here
            // until CancelPricesRules clears it.
            if (IsVisiblePriceRules)
                return;

            bsOpWithRules = new BindingSource();
            bsOpWithRules.Clear();

            // When rules are off or bypassed, bsOpWithRules becomes the real bsCurrentOperation,
            // not a copy. The preview UI is not shown and the flag stays false.
            if (!CurrentSettings_v2.UsePricesRules || isNotUseRules)
            {
                bsOpWithRules = bsCurrentOperation;
                return;
            }

            // Rules act on clones, so prices and discounts they change do not reach the real
            // lines.
            foreach (Operation operation in bsCurrentOperation)
                bsOpWithRules.Add(operation.Clone());

            bsOpWithRules.EndEdit();

            // The optional StringBuilder is passed through so the caller can collect the names of
            // rules that fired.
            LoyalityRule.ActivateRules(bsOpWithRules, opData, sbActiveRules: sbActiveRules);

            // If the rules stop the operation, the method returns with the clones computed but the
            // grid still on the real lines and no preview flag set.
            if (opData.IsStopOperation)
                return;

            bsOpWithRules.EndEdit();

            // Totals are recomputed after the rules ran, so each clone's GoodTotal reflects the
            // price, discount and quantity the rules left on it.
            foreach (Operation operation in bsOpWithRules)
                operation.GoodTotal = GlobalCommon.GetTotalWithDiscount(operation.PriceOut, operation.Discount, operation.Quantity);

            CheckRow(bsOpWithRules);
            // Binds the grid to the preview and locks the other controls. The flag is set last,
            // once the preview is fully shown.
            dgvOperation.DataSource = bsOpWithRules;
            BlockControls(false);
            tlpTopInfo.Enabled = false;
            lblInfoPriceRules.Visible = true;
            lblInfoPriceRules.BringToFront();
            IsVisiblePriceRules = true;
        }

        /// <summary>
        /// Restores the grid to the real lines and zeroes BonusesToChange. bsOpWithRules is left
        /// holding the last preview.
        /// </summary>
        private void CancelPricesRules()
        {
            dgvOperation.DataSource = bsCurrentOperation;
            opData.Partner.BonusesToChange = 0;
            BlockControls(true);
            tlpTopInfo.Enabled = true;
            lblInfoPriceRules.Visible = false;
            IsVisiblePriceRules = false;
            tbSearch.Focus();
        }
        #endregion

        #region Весы/Скалафон
        /// <summary>
        /// Quantity stays 0 when the order check fails or the good has no weight prefix on either
        /// barcode. With no good, the weight is requested with a price of 0; otherwise the good's
        /// PriceOut is passed.
        /// </summary>
        private void GetScaleWeight(out decimal quantity, Good_v3 good)
        {
            quantity = 0;

            if (!CheckOrderStatus(true))
                return;

            if (good == null)
            {
                quantity = ScaleService.GetWeight(0);
                return;
            }

            if (!Validations.IsWeightPrefix(good.Barcode) && !Validations.IsWeightPrefix(good.BarcodeWeight))
                return;

            quantity = ScaleService.GetWeight(good.PriceOut);
        }

        /// <summary>
        /// Re-weighs the current line, but only for goods with a weight prefix on Barcode or
        /// BarcodeWeight.
        /// </summary>
        private void ScaleWeightButton()
        {
            if (bsCurrentOperation.Current == null) return;
            if (!CheckOrderStatus(true))
                return;

            Operation op = (Operation)bsCurrentOperation.Current;
            if (!Validations.IsWeightPrefix(op.Good.Barcode) && !Validations.IsWeightPrefix(op.Good.BarcodeWeight))
                return;

            decimal quantity = ScaleService.GetWeight(op.Good.PriceOut);
            op.Quantity = quantity;
            // The total is taken from methodsOperations over the whole binding source. EndEdit
            // then commits the edit before the grid is redrawn and row state rechecked.
            op.GoodTotal = methodsOperations.CalcTotalWithDiscount(bsCurrentOperation);
            bsCurrentOperation.EndEdit();
            dgvOperation.Refresh();
            CheckRow(null);
        }
        #endregion

        /// <summary>
        /// Loading requires the DocumentManagerFront access right, and the dialog lists documents
        /// of the current object filtered by the given text.
        /// </summary>
        private void OpenDocuments(string filter = "")
        {
            if (!LormeVan.Modules.FrontOffice.Front.CheckAccessClient(this, "DocumentManagerFront"))
                return;

            ApplicationLog.AddRecord(Resources.Lang.ОткрытиеМенеджераДокументовИзФронта);

            using (var f = new FDocumentsBig(opData.Object.ID, filter))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;

                // In FoodStore mode with no current order, a table must be opened first and the
                // empty-operation check is not made. With an order open, or in other modes, the
                // operation must have no lines.
                if (CurrentSettings_v2.FrontMode == TeltaRexEFrontMode.FoodStore)
                {
                    if (bsOrders.Current == null)
                    {
                        if (!OpenSelectedTable(out var _)) { return; }
                    }
                    else if (bsCurrentOperation.Count >= 1)
                    {
                        MessageFront.Show(Resources.Lang.ВТекущейОперацииПрисутствуютДругиеТоварыНеВозможноДобавитьТоварыИзВыбранногоДокумента);
                        return;
                    }
                }
                else
                {
                    if (bsCurrentOperation.Count >= 1)
                    {
                        MessageFront.Show(Resources.Lang.ВТекущейОперацииПрисутствуютДругиеТоварыНеВозможноДобавитьТоварыИзВыбранногоДокумента);
                        return;
                    }
                }
                // The operation is cleared before loading, and the partner is set before the lines
                // are added. The current object's DocPrefix is used for the lookup, together with
                // the selected document's number, type and machine.
                ClearOperation();
                LoadPartner(f.selectedDocument.Partner);
                LoadDocument(opData.Object.ID, f.selectedDocument.DocNumber, opData.Object.DocPrefix, (int)f.selectedDocument.OperType, f.selectedDocument.MachineName);
            }
        }

        /// <summary>
        /// Toggles the centre goods panel. When it is hidden, the left panel widens: to two columns
        /// in style 1, three in styles 2 and 3. When shown, group buttons are hidden, column 0
        /// collapses to 0 px and column 1 takes 224 px.
        /// </summary>
        private void OpenFavourites()
        {
            DisableFocusGoodButton();
            switch (CurrentSettings_v2.VisualStyleFront)
            {
                case 1:
                    {
                        if (tlpCenterPanel.Visible)
                        {
                            tlpCenterPanel.Visible = false;
                            tlpMain.SetColumnSpan(tlpLeftPanel, 2);
                            // Hiding returns at once, so ShowHideGoodsButtons runs only when the
                            // panel is opened or the style is not 1, 2 or 3.
                            return;
                        }
                        else
                        {
                            pGroups.Visible = false;
                            goodsColumnsWidth = 224;
                            tlpCenterPanel.Size = new Size(goodsColumnsWidth, 538);
                            tlpCenterPanel.ColumnStyles[0].SizeType = SizeType.Absolute;
                            tlpCenterPanel.ColumnStyles[0].Width = 0;
                            tlpCenterPanel.ColumnStyles[1].Width = goodsColumnsWidth;
                            tlpCenterPanel.Visible = true;
                            tlpMain.SetColumnSpan(tlpLeftPanel, 1);
                            CreateButtonsGoodCommon(0, false);
                        }

                        break;
                    }
                case 2:
                case 3:
                    {
                        if (tlpCenterPanel.Visible)
                        {
                            tlpCenterPanel.Visible = false;
                            tlpMain.SetColumnSpan(tlpLeftPanel, 3);
                            return;
                        }
                        else
                        {
                            pGroups.Visible = false;

                            goodsColumnsWidth = 224;
                            
                            tlpCenterPanel.Size = new Size(goodsColumnsWidth, 538);
                            tlpCenterPanel.ColumnStyles[0].SizeType = SizeType.Absolute;
                            tlpCenterPanel.ColumnStyles[0].Width = 0;
                            tlpCenterPanel.ColumnStyles[1].Width = goodsColumnsWidth;
                            tlpCenterPanel.Visible = true;

                            // In styles 2 and 3 the centre panel spans two columns, while style 1
                            // keeps its existing span.
                            tlpMain.SetColumnSpan(tlpCenterPanel, 2);
                            tlpMain.SetColumnSpan(tlpLeftPanel, 1);

                            CreateButtonsGoodCommon(0, false);
                        }

                        break;
                    }
            }

            // Если переходили из вкладки "Группы товаров" и открывали другую вклдаку то нужно показать,
            // кнопку "бывшую" открытую до перехода в "Группы товаров", иначе если снова нажмем на кнопку
            // "Открыть избранное" то группы так и остануться скрытыми и при этом не сможет вывести ни
            // одного товара.
            ShowHideGoodsButtons(0);
        }

        /// <summary>
        /// Заполняет операцию, из данных купленных товаров по чеку отложки (на основе таблицы s_deferreceipt).
        /// </summary>
        private void FillDataReceipt(DeferReceipt deferReceipt)
        {
            // The employee is looked up by ID and becomes null if no user matches.
            if (deferReceipt is null)
                return;

            opData.Employee = TeltaRexData.Users.FirstOrDefault(u => u.ID == deferReceipt.EmployeeID);

            // Каждый товар.
            foreach (var receiptDetail in deferReceipt.receiptDetails)
            {
                Item item;
                // Lines whose good no longer resolves are skipped.
                if (!Good_v3.Get(receiptDetail.GoodID, out var good))
                    continue;

                item = new Item(good);
                if (receiptDetail.Marks != null && receiptDetail.Marks.Count > 0)
                    foreach (ItemMark mark in receiptDetail.Marks)
                    {
                        // Each stored mark is parsed to get its type and GTIN. A barcode of this
                        // good with attribute 0 equal to that GTIN supplies the ratio, and with
                        // several marks the last match wins.
                        ItemMark markText = MarkProduction.ToMarkType(mark.Value, out long gtin);
                        GoodBarcode barcode = TeltaRexData.Barcodes.FirstOrDefault(b => b.GoodID == item.Good.ID && b.AttributeID == 0 && b.Barcode.Equals(gtin.ToString()));

                        if (barcode != null)
                            item.Ratio = barcode.Ratio;

                        // A DataMatrix mark that left the ratio at 1 falls back to the good's own
                        // Ratio.
                        if (markText.MarkCodeType == EMarkCodeType.DataMatrix && item.Ratio == 1)
                            item.Ratio = item.Good.Ratio;

                        item.Marks.Add(markText);
                    }

                // Attribute ID 0 means no attribute. Otherwise the attribute carries the line
                // price and expiration date.
                item.Attribute = receiptDetail.AttributeID == 0 ? null : new GoodAttribute_v3
                {
                    PriceOut = receiptDetail.PriceOut,
                    ID = receiptDetail.AttributeID,
                    Value = receiptDetail.AttributeValue,
                    ExpirationDate = receiptDetail.ExpirationDate,
                };

                item.Quantity = receiptDetail.Quantity;
                item.PriceOut = receiptDetail.PriceOut;
                item.Discount = receiptDetail.Discount;

                // For sets with a positive SetID, a found set replaces the line's name and price.
                // If the set is missing, the line keeps the stored price.
                if (item.Good.TypeID == (int)EGoodType.GoodsSets && receiptDetail.SetID > 0)
                {
                    item.Set = TeltaRexData.Sets
                        .FirstOrDefault(s => s.ID == receiptDetail.SetID);

                    if (item.Set != null)
                    {
                        item.SpecialName = item.Set.Name;
                        item.PriceOut = item.Set.PriceOut;
                    }
                }

                // Modifiers and the line's own employee are passed with the item, so per-line
                // employees survive the reload.
                AddItemInOperation(item, receiptDetail.Modifiers, receiptDetail.EmployeeID);
            }
            CheckRow(null);
        }

        /// <summary>
        /// Поиск "последнего" отложенного чека, по текущему активному устройству, и его отображение в окне "Фронт-офис" (только для "Кассы быстрого питания" магазинов).
        /// </summary>
        private void GetLastReceipt(string path = "", string json = "")
        { 
            try
            {
                // Если это не касса быстрого питания - оставляем метод.
                if (CurrentSettings_v2.FrontMode != TeltaRexEFrontMode.FastfoodStore)
                    return;

                // IsRemoveGood is reset before the empty check, so it is cleared even when there
                // is nothing to load.
                IsRemoveGood = false;

                if (DeferReceipt.All.Count == 0)
                    return;

                // The newest receipt by DateTimeReceipt becomes DeferReceipt.Current before the
                // partner and lines are loaded.
                DeferReceipt deferReceipt = DeferReceipt.All
                    .OrderByDescending(d => d.DateTimeReceipt)
                    .FirstOrDefault();

                if (deferReceipt is null)
                    return;

                DeferReceipt.Current = deferReceipt;

                // If no partner matches, null is passed to LoadPartner.
                var partner = TeltaRexData.Partners.FirstOrDefault(p => p.ID == DeferReceipt.Current.PartnerID);

                LoadPartner(partner);
                FillDataReceipt(DeferReceipt.Current);
                CheckRow(null, true);

                ApplicationLog.AddRecord($"{Resources.Lang.ЗагруженыТоварыИзОтложенногоЧека}");

            }
            catch (Exception ex)
            {
                // Errors are logged silently, and anything already loaded stays in the window.
                AppLogs.MessageLog(ex, Resources.Lang.ОшибкаЗагрузкиОтложенногоЧека, ELogStatus.Error, silent: true);
            }
        }

    }
}
