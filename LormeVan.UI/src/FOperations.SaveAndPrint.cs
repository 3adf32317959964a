using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Resources;
using LormeVan.UI.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Krypton.Toolkit;
using System.Transactions;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FOperations : Form
    {
        #region Доп функция

        /// <summary>
        /// Adds a price change document for lines whose purchase or sale price was edited. It is
        /// linked to the parent document through its base type, prefix and number, and runs only
        /// for retail and internal transfers when the PriceChangeOperation setting is on.
        /// </summary>
        private void AddPriceChangeOperation(int docNumer, ref decimal RoundSum)
        {
            switch (opData.OperType)
            {
                //Расходная операция (Продажа и тест.) доп операция [Переоценка на основе дополнительных свойств]
                case ECodeOperationType.Sale:
                    // For retail a hidden checkbox does not block the price change. Only a
                    // visible, unchecked box does.
                    if (!chbChangePrice.Checked && chbChangePrice.Visible) return;
                    break;
                //Внутреннее перемещение товаров[4] доп операция [Ценообразование на основе дополнительных свойств]
                case ECodeOperationType.Transfer:
                    if (!chbChangePrice.Checked) return;
                    break;
                default:
                    return;
            }

            if (!CurrentSettings_v2.PriceChangeOperation) return;

            var opH = new OperationHelper(dtOperations).Init(ECodeOperationType.PriceChange, opData, 0)
                .WithParentDoc(opData.BaseOperType, opData.Object.DocPrefix, docNumer);

            foreach (Operation op in bsOpWithRules)
            {
                if (op.PriceInNotEdit != op.PriceIn)
                {
                    // With currency ID 1 the calculated purchase price is used as is. Otherwise it
                    // is multiplied by the currency value, so 10 at a value of 2.5 gives 25.
                    decimal priceIn = opData.Currency.ID == 1 ? Price_v3.CalcPriceIn(op, allStore) : Price_v3.CalcPriceIn(op, allStore) * opData.Currency.Value;
                    // The purchase price always goes to price group 1. The sale price below goes
                    // to the document's own price group.
                    opH.AddRowPriceChange(op, 1, null, priceIn, op.RealQuantity, $"{Text} ЦГ: 1");
                }

                if (op.PriceOutNotEdit != op.PriceOut)
                {
                    opH.AddRowPriceChange(op, opData.PriceGroupID, null, null, op.RealQuantity, $"{Text} ЦГ: {opData.PriceGroupID}");
                }
            }
        }

        /// <summary>
        /// For a full inventory, adds every stocked good that the document does not yet hold. Goods
        /// without a stock record are skipped.
        /// </summary>
        private void FullInventory(BindingSource bsDTOperations, PrintData printData, int MaxDocNumber)
        {
            if (opData.OperType != ECodeOperationType.Inventory) return;
            if (!chbFullInventory.Checked) return;//Полная инвентаризация

            var nVat = VAT.Get(opData.Organization.VatGroupID);

            // An empty group string splits into one empty element and selects all goods. "5"
            // selects group 5, and "5,7" selects goods in either group.
            var groups = opData.CurrentGoodsGroups.Split(',');
            IEnumerable<BusinesLogic.Good_v3> LGoods = null;
            if (groups.Length == 1)
            {
                if (string.IsNullOrEmpty(groups[0]))
                    LGoods = TeltaRexData.Goods;
                else
                    LGoods = TeltaRexData.Goods.Where(x => x.GroupID == Convert.ToInt32(groups[0]));
            }else
                LGoods = TeltaRexData.Goods.Where(x => groups.Any(z=> x.GroupID == Convert.ToInt32(z)));

            var opH = new OperationHelper(dtOperations).Init(ECodeOperationType.Inventory, opData,MaxDocNumber);

            foreach (var good in LGoods)
            {
                #region [Инициализация объекта]
                var op = new Operation
                {
                    Good = good,
                    PriceIn = good.PriceIn,
                    PriceOut = good.PriceOut,
                    VatOutGroup = nVat.ID==0?good.VAT:nVat,
                    Quantity = 0,
                    RealQuantity = 0
                };

                op.VatInGroup = op.VatOutGroup;
                op.PriceOutNotEdit = op.PriceOut;
                op.VatIn = MethodsOperations.CalcVat(op.PriceIn, op.VatInGroup.VatValue);
                op.VatOut = MethodsOperations.CalcVat(op.PriceOut, op.VatOutGroup.VatValue);
                #endregion

                if (good.TypeID == 3 || good.TypeID == 6)// не добавляем услуги и тару
                    continue;

                // Goods of type 2 get one row pair per attribute of their character. The same op
                // object is reused, and its AttributeID and RealQuantity are overwritten on each
                // pass.
                if (good.TypeID == 2)
                {
                    foreach (var attr in TeltaRexData.Attributes.Where(x => x.GoodID == good.ID))
                    {
                        op.AttributeID = attr.ID;
                        // A good and attribute pair that already has a Sign = 1 row in the
                        // document is left as the user entered it.
                        bsDTOperations.Filter = $"GoodID = {op.Good.ID} AND AttributeID = {op.AttributeID} AND Sign = 1";
                        if (bsDTOperations.Count > 0) continue;

                        var store = opData.store.FirstOrDefault(x => x.GoodId == op.Good.ID && x.AttributeId == attr.ID);
                        if (store == null) continue;

                        op.RealQuantity = store.Quantity;
                        // Each auto-added good gets two rows: the stock quantity flagged true, and
                        // the counted quantity, which is always 0 here.
                        opH.AddRowInventory(op, op.RealQuantity, Lang.ТоварДобавленАвтоматически,true);
                        opH.AddRowInventory(op, op.Quantity, Lang.ТоварДобавленАвтоматически);

                        // The print list holds each good only once, however many attributes it
                        // has.
                        if (printData.Goods.FirstOrDefault(x => x.ID == good.ID) == null)
                            printData.Goods.Add(good);
                    }
                    continue;
                }

                //Добавляем не обрабатывая свойства товара
                bsDTOperations.Filter = string.Format("GoodID = {0} AND AttributeID = {1} AND Sign = 1", op.Good?.ID, op.AttributeID);
                if (bsDTOperations.Count > 0)
                    continue;

                var s = opData.store.FirstOrDefault(x => x.GoodId == op.Good.ID && x.AttributeId == op.AttributeID);
                if (s == null)
                    continue;
                op.RealQuantity = s.Quantity;
                opH.AddRowInventory(op, op.RealQuantity, Lang.ТоварДобавленАвтоматически,true);
                opH.AddRowInventory(op, op.Quantity, Lang.ТоварДобавленАвтоматически);

                if (printData.Goods.FirstOrDefault(x => x.ID == good.ID) == null)
                    printData.Goods.Add(good);
            }
        }

        /// <summary>
        ///     Операция сохранения оплат при подключенном терминале.
        /// </summary>
        private bool SavePayments(int docNumber,bool isRequestDevice)
        {
            if (!isRequestDevice) return SavePaymentsSimple(docNumber);

            // mSum is what is still unpaid. The terminal payment is taken off first, then the
            // other payment types are fitted against what remains.
            var mSum = opData.TotalSum;
            decimal paySum = 0;
            // Only the first terminal entry is used: the loop breaks after it, and also breaks if
            // its sum is zero, so later terminal entries are never recorded.
            foreach (var p in opData.Payments)
            {
                paySum = p.SumDefault;
                if (p.PayType != EPayType.Терминал) continue;
                if (paySum == 0) break;
                if (!Payments.AddPayment(opData, docNumber, paySum, p.PayType, p.Note)) return false;
                mSum -= paySum;
                break;
            }

            foreach (var p in opData.Payments)
            {
                paySum = p.SumDefault;
                if (p.PayType == EPayType.Терминал) continue;
                if (paySum == 0) continue;

                // The payment exactly covers the rest, so the remaining mSum is recorded rather
                // than the entered sum.
                if ((mSum - paySum) == 0)
                {
                    // SMS and customer-card payments pass an extra 0 and get neither a cash book
                    // nor a prepayment record.
                    if (p.PayType == EPayType.СМС || p.PayType == EPayType.ЛиснаяКартаПокупателя)
                    {
                        if (!Payments.AddPayment(opData, docNumber, mSum, p.PayType, 0, p.Note)) return false;
                        mSum = 0;
                        continue;
                    }

                    if (p.PayType == EPayType.Предоплата)
                    {
                        if (!Payments.AddPayment(opData, docNumber, mSum, p.PayType, p.Note)) return false;
                        // Paying from prepayment books a negative prepayment of the same amount,
                        // which draws down the partner's balance.
                        new Prepayment
                        {
                            OperType = opData.TypeOperation,
                            DocNumber = docNumber,
                            ObjectID = opData.Object.ID,
                            PartnerID = opData.Partner == null? 0: opData.Partner.ID,
                            Sum = (mSum * -1),
                            Transaction = Lang.ОплатаПредоплатойВБазовыхОперациях,
                        }.Add();
                    }
                    else
                    {
                        if (!Payments.AddPayment(opData, docNumber, mSum, p.PayType, p.Note)) return false;
                        // Every other payment type gets a cash book entry, with its sign taken
                        // from the operation type.
                        new CashBook
                        {
                            CashType = opData.TypeOperation,
                            DocNumber = docNumber,
                            ObjectID = opData.Object.ID,
                            PaySum = mSum,
                            PayType = p.PayType,
                            Sign = GetSign.SignPay(opData.TypeOperation),
                            PartnerOffer = opData.Partner.ID
                        }.AddCashRecord();
                    }
                    mSum = 0;
                }
                else if ((mSum - paySum) < 0)
                {
                    if (p.PayType == EPayType.СМС || p.PayType == EPayType.ЛиснаяКартаПокупателя)
                    {
                        if (!Payments.AddPayment(opData, docNumber, (paySum - opData.RestSum), p.PayType, 0, p.Note)) return false;
                        continue;
                    }

                    if (p.PayType == EPayType.Предоплата)
                    {
                        if (!Payments.AddPayment(opData, docNumber, (paySum - opData.RestSum), p.PayType, p.Note)) return false;
                        new Prepayment
                        {
                            DocNumber = docNumber,
                            ObjectID = opData.Object.ID,
                            PartnerID = opData.Partner.ID,
                            OperType = opData.TypeOperation,
                            Sum = ((paySum - opData.RestSum) * -1),
                            Transaction = Lang.ОплатаПредоплатойВБазовыхОперациях,
                        }.Add();
                    }
                    else
                    {
                        if (!Payments.AddPayment(opData, docNumber, (paySum - opData.RestSum), p.PayType, p.Note)) return false;
                        new CashBook
                        {
                            CashType = opData.TypeOperation,
                            DocNumber = docNumber,
                            ObjectID = opData.Object.ID,
                            PaySum = (paySum - opData.RestSum),
                            PayType = p.PayType,
                            Sign = GetSign.SignPay(opData.TypeOperation),
                            PartnerOffer = opData.Partner.ID
                        }.AddCashRecord();
                    }
                }
                else
                {
                    if (p.PayType == EPayType.СМС || p.PayType == EPayType.ЛиснаяКартаПокупателя)
                    {
                        if (!Payments.AddPayment(opData, docNumber, paySum, p.PayType, 0, p.Note)) return false;
                        mSum -= paySum;
                    }
                    else if (p.PayType == EPayType.Предоплата)
                    {
                        if (!Payments.AddPayment(opData, docNumber, paySum, p.PayType, p.Note)) return false;
                        mSum -= paySum;
                        new Prepayment
                        {
                            DocNumber = docNumber,
                            ObjectID = opData.Object.ID,
                            PartnerID = opData.Partner.ID,
                            OperType = opData.TypeOperation,
                            Sum = (paySum * -1),
                            Transaction = Lang.ОплатаПредоплатойВБазовыхОперациях,
                        }.Add();
                    }
                    else
                    {
                        if (!Payments.AddPayment(opData, docNumber, paySum, p.PayType, p.Note)) return false;
                        new CashBook
                        {
                            CashType = opData.TypeOperation,
                            DocNumber = docNumber,
                            ObjectID = opData.Object.ID,
                            PaySum = paySum,
                            PayType = p.PayType,
                            Sign = GetSign.SignPay(opData.TypeOperation),
                            PartnerOffer = opData.Partner.ID
                        }.AddCashRecord();
                        mSum -= paySum;
                    }
                }
            }
            return true;
        }

        /// <summary>
        ///     Операция простого сохранения суммы и типа оплаты без выхова терминала.
        /// </summary>
        private bool SavePaymentsSimple(int docNumber)
        {
            // The total sums all non-zero payments of every type and is only used for the log
            // line.
            decimal sum = 0;
            foreach (var p in opData.Payments)
            {
                if (p.PaySum == 0) continue;

                if (p.PayType == EPayType.СМС || p.PayType == EPayType.ЛиснаяКартаПокупателя)
                {
                    if (!Payments.AddPayment(opData, docNumber, p.PaySum, p.PayType, 0, p.Note)) return false;
                }
                else if (p.PayType == EPayType.Предоплата)
                {
                    if (!Payments.AddPayment(opData, docNumber, p.PaySum, p.PayType, p.Note)) return false;
                    new Prepayment
                    {
                        OperType = opData.TypeOperation,
                        DocNumber = docNumber,
                        ObjectID = opData.Object.ID,
                        PartnerID = opData.Partner == null ? 0 : opData.Partner.ID,
                        Sum = (p.PaySum * -1),
                        Transaction = Lang.ОплатаПредоплатойВБазовыхОперациях,
                    }.Add();
                }

                else
                {
                    if (!Payments.AddPayment(opData, docNumber, p.PaySum, p.PayType, p.Note)) return false;
                }

                sum += p.PaySum;
                // Only cash payments get a cash book record here, dated with the document's
                // payment date.
                if (p.PayType == EPayType.Наличный)
                {
                    new CashBook
                    {
                        CashType = opData.TypeOperation,
                        DocNumber = docNumber,
                        ObjectID = opData.Object.ID,
                        PaySum = p.PaySum,
                        PayType = p.PayType,
                        Sign = GetSign.SignPay(opData.TypeOperation),
                        DateDoc = opData.PayDate,
                        CreatedDateTime = opData.PayDate,
                        EditedDateTime = opData.PayDate,
                        PartnerOffer = opData.Partner.ID
                    }.AddCashRecord(true);
                }
            }

            ApplicationLog.AddRecord(string.Format(Lang.ОплаченДокументНаСумму, docNumber, Text, sum), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// базовая функция проведения операции
        /// </summary>
        /// <returns>Возвращает true в случае успешного завершения операции</returns>
        private bool SaveOperationDB(int maxDocNumber, bool isRequestDevice)
        {
            // Complete is reached only when every step succeeded. Any early return false disposes
            // the scope without completing it.
            using (TransactionScope ts = TransactionBuilder.CreateReadUncommitted())
            {
                if (!Operations.NewOperation(dtOperations))
                    return false;

                switch (opData.OperType)
                {
                    case ECodeOperationType.Sale:
                    case ECodeOperationType.Payment:
                    case ECodeOperationType.RefundClient:
                    case ECodeOperationType.TestPurchasesOperation:
                        if (!SavePayments(maxDocNumber, isRequestDevice))
                            return false;
                        break;
                    case ECodeOperationType.Purchase:

                        if (!SavePayments(maxDocNumber, isRequestDevice))
                            return false;

                        // The check uses PaySum, not SumDefault. For example, a total of 500 with
                        // 300 paid creates a one-hour awaiting-payment task starting at PayDate.
                        decimal sumPayment = opData.Payments.Sum(p => p.PaySum);

                        if (sumPayment < opData.TotalSum)
                        {
                            new Scheduler
                            {
                                DocNumber = maxDocNumber,
                                ObjectID = opData.Object.ID,
                                Partner = opData.Partner,
                                TypeID = 3,
                                Name = $"Ожидание оплаты [{opData.Partner.DisplayName}] по [{Text}:№{maxDocNumber}].",
                                StartDate = opData.PayDate,
                                EndDate = opData.PayDate.AddHours(1),
                                Description = $"Сумма документа: {opData.TotalSum}\nБыло оплачено: {sumPayment}\n{opData.Note}",
                                Employee = CurrentSettings_v2.ActiveUser,
                                Table = new Table()
                            }.AddTask();
                        }
                        break;
                }
                //если создана операция при об...рабатывании отказа фискальника
                //то удаляем драфт возврата/продажи
                if (opData.CurrentDoc != 0 && DocStatus == 2)
                {
                    if (!Operations.DeleteDraftOperation(opData))
                        return false;
                }

                Operations.InsertUpdateFile(opData, maxDocNumber);
                // The :d format writes the enum's underlying integer, not its name.
                Excises.UpdateStatusExcises(opData.Object.ID, (int)EExciseOperationType.ВПути, $"{EStatusExcise.Учтён:d}");

                ApplicationLog.AddRecord(string.Format(Lang.СохраненИПроведёнДокументДляОбъекта, maxDocNumber, Text, opData.Object?.DisplayName), ELogStatus.Information, "TeltaRex Commerce");

                ts.Complete();
            }
            return true;
        }

        /// <summary>
        /// функция проведения операции
        /// </summary>
        /// <returns>Возвращает true в случае успешного завершения операции</returns>
        private bool SaveApplyOperation(bool isFiscalPrint = false)
        {
            // Rows and print items are cleared first, so a retry after a failed attempt does not
            // duplicate them.
            dtOperations.Rows.Clear();
            opData.PrintItems.Clear();

            int maxDocNumber = OperationDataCollection();
            // OperationDataCollection returns 0 when no document number could be obtained.
            if (maxDocNumber == 0)
            {
                AppLogs.MessageLog(Lang.НеУдалосьПолучитьНомерДокументаДляСохраненияОперации, ELogStatus.Error, true);
                return false;
            }

            data = new DeviceManager.Scripts.DataTemplate();
            Devices_v2.ReceiptDataCollection(data, opData, maxDocNumber, opData.TotalSum);

            bool fiscalPrint = false;
            if ((opData.TypeOperation == Convert.ToInt32(ECodeOperationType.Sale) ||
                opData.TypeOperation == Convert.ToInt32(ECodeOperationType.RefundClient)) & isFiscalPrint)
            {
                fiscalPrint = true;
                // A failed fiscal print returns before anything is written, and the entered
                // payment sums and notes are reset, so the user has to enter payment again before
                // retrying.
                if (!new Devices_v2(opData).FiscalPrint(data))
                {
                    dtOperations.Rows.Clear();
                    opData.PrintItems.Clear();
                    foreach (var payment in opData.Payments)
                    {
                        payment.SumDefault = 0;
                        payment.PaySum = 0;
                        payment.SumGroupPay = 0;
                        payment.Note = string.Empty;
                    }
                    printData.Clear();

                    ApplicationLog.AddRecord(Lang.ВозниклаПроблемаПриПечатиЧека + data.Response, ELogStatus.Error, "TeltaRex Commerce");
                    AppLogs.MessageLog(data.Response + "\n" + Lang.ЧекНеБылРаспечатанОперацияНеЗаписана, ELogStatus.Error, true);

                    return false;
                }
            }

            // CheckShipped rewrites OperType in dtOperations, so it must run after
            // OperationDataCollection fills the rows and before SaveOperationDB writes them.
            CheckShipped();

            // fiscalPrint goes in as isRequestDevice, so the terminal-aware payment split runs
            // only when a fiscal receipt was actually printed; every other save uses
            // SavePaymentsSimple.
            if (!SaveOperationDB(maxDocNumber, fiscalPrint))
            {
                dtOperations.Rows.Clear();
                opData.PrintItems.Clear();
                AppLogs.MessageLog(Lang.ВозниклаПроблемаССохранениемОперацииВБазуДанных, ELogStatus.Error, true);
                return false;
            }
            // The number and prefix are set before PrintDocs so the preview title carries the
            // saved number. ClearOperation then resets the form for the next document.
            opData.CurrentDoc = maxDocNumber;
            opData.DocPrefix = opData.Object.DocPrefix;
            Text = opData.OperTypeName;
            khgCommon.ValuesPrimary.Heading = Text;
            PrintDocs();
            // The saved document, which "create based on this" reads after ClearOperation has reset opData.
            opData.backup = new OperationData { TypeOperation = opData.TypeOperation, CurrentDoc = opData.CurrentDoc, MachineName = opData.MachineName, Object = opData.Object, Organization = opData.Organization };

            IsNewOperation = true;
            ClearOperation();

            return true;
        }
        private void CheckShipped()
        {
            #region [Статус операции 22 используется как остаток к отгрузке]

            // Only sales are checked, and only when the ShippedWork setting is on. An empty
            // document counts as shipped.
            if (opData.OperType != ECodeOperationType.Sale)
                return;
            if (CurrentSettings_v2.ShippedWork == 0)
                return;

            //Проверяем стоит ли статус отгружено у документа
            opData.IsShipped = !bsCurrentOperation.List.OfType<Operation>().ToList().Any(s => s.IsShipped == false);

            if (opData.IsShipped)
                return;

            // Если есть хотя бы одна непроведенная та ставим по всем
            foreach (DataRow row in dtOperations.Rows)
            {
                row["OperType"] = ECodeOperationType.HalfShipments;
            }

            #endregion
        }

        private void PrintDocs()
        {
            try
            {
                if (bshgPrintDocs.Checked == ButtonCheckState.Checked)
                    return;
                if (!printData.IsPrint)
                    return;

                // Operation type 24 uses the templates registered for type 5. Templates with ID 0
                // apply to all users; the others only to the matching user.
                var printings = PrintManager
                    .GetListPrintDocuments.ListDocuments.Where(x => 
                    (opData.TypeOperation != 24 && x.OperType == opData.TypeOperation ||
                    (opData.TypeOperation == 24 && x.OperType == 5)) && 
                    (x.ID == 0 || x.ID == CurrentSettings_v2.ActiveUser.ID));
                if (printings == null || !printings.Any())
                    return;

                // If any template has ActionType 2, the user picks the documents in a dialog.
                // Cancelling or choosing none stops printing.
                bool withOpen = printings.Count(x => x.ActionType == 2) > 0;

                List<string> filterList = new List<string>();

                if (withOpen)
                {
                    // The wait window is closed before the modal dialog opens.
                    WaitPlease.Close();
                    using (FSelectPrintDocument frm = new FSelectPrintDocument(printings.ToList(), ref filterList))
                    {
                        if (frm.ShowDialog(this) != DialogResult.OK)
                            return;
                        printings = printings.Where(x => filterList.Contains(x.GUID));
                        if (!printings.Any())
                            return;
                    }
                }

                printData.IsPrint = bshgPrintDocs.Checked == ButtonCheckState.Unchecked;
                printData.Email = opData.Partner.Email;

                printData.Partners.Add(opData.Partner);
                var report = new FastReport.Report();
                Reporting.PreviewDocumens_v3(printings.ToList(), printData, report);

                var fFastReport = new FPreviewFastReport(report, printData.IsDesign)
                {
                    TopLevel = false,
                    FormBorderStyle = FormBorderStyle.None,
                    Dock = DockStyle.Fill,
                    Text = (printData.IsDesign ? Lang.ДизайнерДокумента : "[П] ") + $" {opData.OperTypeName} №{opData.CurrentDoc}",
                    Visible = true,
                };

                // The preview is shown as an embedded page, not a window, and only when mainForm
                // is set.
                if (mainForm != null)
                    CommonUI.pageHandler.Invoke(fFastReport);
            }
            catch (Exception ex)
            {
                // Print errors are only logged, because the document is already saved by the time
                // printing runs.
                AppLogs.MessageLog(ex, "Method [FOperations.PrintDocs]", ELogStatus.Information, false, true);
            }
        }
        #endregion

        private void tsbSave_Click(object sender, EventArgs e)
        {
            // While a save runs, isSaveClick is false, so a click in that time only sleeps, sets
            // the flag and returns instead of starting a second save.
            if (!isSaveClick)
            {
                Thread.Sleep(300);
                isSaveClick = true;
                return;
            }
            isSaveClick = false;


            // An uncommitted cell edit is dropped, not saved.
            if (dgvOperation.IsCurrentCellDirty)
                dgvOperation.CancelEdit();
            // Autosave is off during a manual save and is turned back on in both the failure and
            // success paths.
            IsAutoSave = false;
            WaitPlease.ShowAsync(Lang.СохранениеОперации);
            if (!SaveNotApply())
            {
                WaitPlease.Close();
                IsAutoSave = true;
                AppLogs.MessageLog(Lang.ВозниклаПроблемаССохранениемОперацииВБазуДанных, ELogStatus.Error, true);
                isSaveClick = true;
                return;
            }
            WaitPlease.Close();
            Text = $"*{opData.OperTypeName} №{opData.CurrentDoc}";
            khgCommon.ValuesPrimary.Heading = Text;
            // The tag joins type, number and object ID with no separator, so type 1, document 23
            // and object 4 give "1234".
            Tag = $"{opData.TypeOperation}{opData.CurrentDoc}{opData.Object.ID}";
            IsAutoSave = true;
            isSaveClick = true;
        }

        private bool SaveNotApply()
        {
            if (!LormeVan.Database.DatabaseManager.TestConnection(false))
                return false;

            //Если нет разрешения сохранять драфт и имя компьюетра где он создан
            //не равно имени текущего пользователя 
            if (!String.IsNullOrWhiteSpace(machineName) && machineName != Environment.MachineName && DocStatus == 2
                && !Configuration_v2.GetBool("SaveDraftDocument", true, -1))
            {
                // The wait window is closed first so the warning stays visible.
                WaitPlease.Close();
                MessageExtra.ShowWarning(this, "Сохранение запрещено", "Документ создан на устройстве [" + machineName + "].", "Сохранить документ возможно на том устройстве на котором он был создан или дать пользователю в правах доступа такое разрешение.");
                return false;
            }

            switch (opData.OperType)
            {
                case ECodeOperationType.Transfer:
                case ECodeOperationType.TransferBranchOfficeWarehouse:
                    // Transfers need a target object before a document number is assigned.
                    if (opData.ObjectTransfer == null || opData.ObjectTransfer.ID == 0)
                    {
                        AppLogs.MessageLog(Lang.НеВыбранОбъектДляПеремещения, ELogStatus.Error, true);
                        ktbTransferObject.Focus();
                        return false;
                    }
                    break;
            }
            // A new draft takes the next number for its object and operation type. An existing
            // draft keeps its number.
            opData.CurrentDoc = opData.CurrentDoc == 0 ? Operations.MaxDocNumber(opData.Object.ID, opData.TypeOperation) : opData.CurrentDoc;
            if (opData.CurrentDoc == 0)
            {
                AppLogs.MessageLog(Lang.НеУдалосьПолучитьНомерДокументаДляСохраненияОперации, ELogStatus.Error, true);
                return false;
            }
            return SaveOperation();
        }

        private async Task<bool> SaveNotApplyAsync()
        {
            // With autosave off this returns false without saving. SaveNotApply shows dialogs, moves the focus and
            // reads the form's boxes, so it runs on the UI thread, not on a pool thread.
            if (!IsAutoSave) return false;
            return SaveNotApply();
        }
    }
}
