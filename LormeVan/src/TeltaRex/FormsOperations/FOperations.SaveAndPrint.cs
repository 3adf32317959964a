/*
 * Validates, saves, posts and prints a document on the operations form. tsbSave_Click stores the
 * document without posting it through SaveNotApply, while tsbSaveApply_Click runs CheckOperation
 * and then SaveApply, which picks a payment path by operation type and calls SaveApplyOperation.
 * SaveApplyOperation collects the document rows, prints a fiscal receipt for sales when asked,
 * writes the data inside one transaction in SaveOperationDB, then prints documents and clears the
 * form. The steps pass data through shared form state: opData, dtOperations, printData, the
 * binding sources and the IsAutoSave flag. Helpers handle partner discounts, excise marks, partner
 * selection and payment records.
 */
namespace LormeVan.TeltaRex.FormsOperations;

using System;
using System.Windows.Forms;
using System.ServiceModel;
using LormeVan.BusinesLogic;
using System.Collections.Generic;
using LormeVan.DeviceManager;
using System.Linq;
using System.Data;
using LormeVan.UI;
using LormeVan.Database;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Transactions;

public partial class FOperations : Form
{
    #region Функции работы с операцией

    /// <summary>
    /// Проверка и сохранение скидки партнера
    /// </summary>
    private decimal CheckDiscount(Operation op, decimal CurrentDiscount = 0)
    {
        // A caller's discount of 0 means none was given, so the partner's discount is used in its
        // place. Without a partner it stays 0.
        if (CurrentDiscount == 0M)
            if (opData.Partner != null)
                CurrentDiscount = opData.Partner.Discount;
        // For operation type 1 the result is the row's markup over the purchase price, raised to
        // the current discount if that is larger.
        if (opData.TypeOperation == 1)
        {
            // Returning early here avoids dividing by zero when the purchase price is missing.
            if (op.PriceIn == 0)
                return 0;
            // Example: PriceIn 80 and PriceOut 100 give (100 - 80) * 100 / 80 = 25 percent. With a
            // current discount of 30 the method returns 30. With 10 it returns 25.
            var discount = (op.PriceOut - op.PriceIn) * 100 / op.PriceIn;
            discount = CurrentDiscount > discount ? CurrentDiscount : discount;
            return discount;
        }
        else
        {
            // GoodsGroupsChangePrice holds a comma-separated list of group IDs. Entries are
            // compared as exact strings, without trimming, against the group of
            // bsCurrentOperation's current row, not the op argument. With "3,7" and group 7 the
            // discount is 0.
            var groupsChangePrice = CurrentSettings_v2.GoodsGroupsChangePrice.Split(',');

            foreach(var g in groupsChangePrice)
                if(g == ((Operation)bsCurrentOperation.Current).GroupID.ToString())
                    return 0M;
        }

        return CurrentDiscount;
    }

    /// <summary>
    /// Добавление информации о марке
    /// </summary>
    private bool AddMark(Item item, Operation op)
    {
        // Marks are handled only when the country setting is Беларусь. In every other country the
        // item is accepted without checks.
        if (CurrentSettings_v2.Country != (int)COUNTRY.Беларусь)
            return true;

        // Не требует указания марки (акциза) для продажи
        if (item.Mark == null)
            return true;

        // A duplicate mark inside the same operation is rejected. The false result tells the
        // caller not to add the item.
        if (methodsOperations.IsExistMarkCurrentOperation(bsCurrentOperation, item.Mark.Value))
        {
            // The true flag on MessageLog is passed on every user-facing error in this file,
            // unlike ApplicationLog.AddRecord, which only records.
            AppLogs.MessageLog("Товар с такой маркой(акцизом) [" + item.Mark.Value + "] уже присутствует в операции.", ELogStatus.Error, true);
            return false;
        }

        // Проверку на дублирование выполняем только после 
        // проверки на наличие марки в операции
        if (Excises.CheckExcise(item.Mark.Value))
            AppLogs.MessageLog("Данная марка(акциз) [" + item.Mark.Value + "] уже участвовала в операциях.", ELogStatus.Error, true);

        // The list is created lazily, so an operation without marks keeps Marks null until its
        // first marked item.
        if (op.Marks == null)
            op.Marks = new List<ItemMark>();

        // The mark is added even when CheckExcise reported earlier use. That check only logs a
        // message and does not stop the add.
        op.Marks.Add(item.Mark);
        // During inventory, and only when the marks-inventory menu item is checked, the mark's
        // excise status is set to POSTED for the current object as soon as it is added.
        if (opData.OperType == ECodeOperationType.Inventory && tsmiMarksInventory.Checked)
        {
            Excises.UpdateExciseStatus(item.Mark.Value,
                (int)EStatusExcise.POSTED,
                opData.Object.ID,
                0,
                0,
                0,
                "");
            ApplicationLog.AddRecord("Изменено состояния на 4 для марки [" + item.Mark.Value + "]", ELogStatus.Information, "TeltaRex Commerce");
        }
        return true;
    }
    #endregion

    #region Фунции работы с контрагентом
    /// <summary>
    /// Метод выполнения операций по корректировке операций
    /// относительно зависимости или независимости от партнера.
    /// </summary>
    private void CheckPartner(Partner_v3 partner)
    {
        // A null partner is ignored, so the current partner, debt label and goods list stay
        // unchanged.
        if (partner == null)
            return;
        // The partner is stored before the goods are reloaded.
        opData.Partner = partner;

        string debt;
        // The debt text depends on the operation type. An empty or blank result hides the link
        // label instead of showing an empty one.
        partner.GetDebt(opData.TypeOperation, out debt);
        llDebtSupplier.Visible = !string.IsNullOrWhiteSpace(debt);
        llDebtSupplier.Text = debt;

        // Goods are reloaded after every partner change.
        LoadGoods();
    }
    #endregion

    #region Функции печати и сохранения данных об операции
    /// <summary>
    /// Сохранение оплат по документу
    /// </summary>
    private bool SavePaymentsSimple(int docNumber)
    {
        // payTotal counts only the non-zero payments that were written. Example: 50 cash, 0 card
        // and 30 of type 4 give 80.
        decimal payTotal = 0;

        foreach (var payment in opData.Payments)
        {
            // Zero-sum payment lines are skipped entirely: no payment row, no cash book entry, and
            // nothing added to the total.
            if (payment.PaySum == decimal.Zero)
                continue;

            // Types 7 and 8 use the AddPayment overload with an extra 0 argument. The other types
            // use the shorter overload.
            if (payment.PayType == 7 || payment.PayType == 8)  //возвращено, Возврат денег
            {
                // A failed AddPayment stops the loop at once. Payments already written for earlier
                // lines are not undone here.
                if (!Payments.AddPayment(opData, docNumber, payment.PaySum, payment.PayType, 0, payment.Note))
                    return false;
            }
            else if (payment.PayType == 4)
            {
                if (!Payments.AddPayment(opData, docNumber, payment.PaySum, payment.PayType, payment.Note))
                    return false;

                // Type 4 also writes a Prepayment entry with the sum negated, so a payment of 30
                // is stored as -30. The partner ID is 0 when no partner is set.
                var prepayment = new Prepayment
                {
                    OperType = opData.TypeOperation,
                    DocNumber = docNumber,
                    ObjectID = opData.Object.ID,
                    PartnerID = opData.Partner == null ? 0 : opData.Partner.ID,
                    Sum = -1 * payment.PaySum,
                    Transaction = "Оплата предоплатой в базовых операциях"
                };

                prepayment.Add();
            }
            else
            {
                if (!Payments.AddPayment(opData, docNumber, payment.PaySum, payment.PayType, payment.Note))
                    return false;
            }

            payTotal += payment.PaySum;

            //При оплате наличными добавляем операцию в кассовую книгу
            if (payment.PayType == 1)
            {
                // The cash book entry takes its document date and both timestamps from
                // opData.PayDate, and its sign from the operation type.
                new CashBook
                {
                    CashType = opData.TypeOperation,
                    DocNumber = docNumber,
                    ObjectID = opData.Object.ID,
                    PaySum = payment.PaySum,
                    PayType = payment.PayType,
                    Sign = GetSign.SignPay(opData.TypeOperation),
                    DateDoc = opData.PayDate,
                    CreatedDateTime = opData.PayDate,
                    EditedDateTime = opData.PayDate,
                    PartnerOffer = opData.Partner.ID

                }.AddCashRecord(true);
            }
        }

        // One log record covers the whole document and shows the summed total with two decimals.
        ApplicationLog.AddRecord(string.Format("Оплачен документ №{0} [{1}] на сумму {2:0.00}",
            docNumber,
            Translate.GetString(((ECodeOperationType)opData.TypeOperation).ToString()),
            payTotal), ELogStatus.Information, "TeltaRex Commerce");
        return true;
    }

    /// <summary>
    /// Сохранение информации о документе в БД
    /// </summary>
    private bool SaveOperationDB(int maxDocNumber, bool isRequestDevice)
    {
        // ts.Complete() is reached only when every step below succeeds. An early return disposes
        // the scope without completing it, so the partial writes are not committed.
        using (var ts = TransactionBuilder.CreateReadUncommitted())
        {
            // Добавляем основную информацию об операции
            if (!Operations.NewOperation(dtOperations))
                return false;

            // Only these five operation types record payments, through SavePayments, while the
            // transaction is open. Every other type saves without payment rows.
            switch (opData.OperType)
            {
                case ECodeOperationType.Purchase://Приход тов
                case ECodeOperationType.Sale://Продажа тов
                case ECodeOperationType.Inventory:
                case ECodeOperationType.SALE_SERVICE_GOODS:
                case ECodeOperationType.RefundClient:

                    if (!SavePayments(maxDocNumber, isRequestDevice))
                        return false;

                    break;
                default:

                    break;
            }

            // Выполняем проверку того, является ли данный документ проектом
            if (opData.CurrentDoc != 0 && DocStatus == 2)
            {
                // Replacing a draft happens inside the same transaction as the new document. A
                // failed delete therefore leaves neither change committed.
                if (!Operations.DeleteDraftOperation(opData))
                    return false;
            }

            Operations.InsertUpdateFile(opData, maxDocNumber);

            // ToString("d") passes the enum's numeric value as a string, not its name.
            Excises.UpdateStatusExcises(opData.Object.ID, 2, EStatusExcise.DISPOSED.ToString("d"));

            var operationType = (ECodeOperationType)opData.TypeOperation;
            var strOperation = Translate.GetString(operationType.ToString()); ;
            ApplicationLog.AddRecord(string.Format("Сохранен и проведён документ №{0} [{1}] для объекта [{2}]", maxDocNumber,
                         strOperation,
                         opData.Object?.DisplayName), ELogStatus.Information, "TeltaRex Commerce");

            ts.Complete();
        }

        return true;
    }

    /// <summary>
    /// The caller decides through isFiscalPrint whether a receipt is printed. SaveApply passes
    /// false for operation types that skip the payment form.
    /// </summary>
    private bool SaveApplyOperation(bool isFiscalPrint)
    {
        // Both tables are emptied before the rows are collected, so a retry after a failure does
        // not duplicate rows.
        dtOperations.Rows.Clear();
        opData.dsDetails.Tables["Details"].Rows.Clear();
        // Выполняем сбор информации об операции
        var docNumber = OperationDataCollection();

        // A document number of 0 means collection failed, and nothing is saved.
        if (docNumber == 0)
        {
            AppLogs.MessageLog("Не удалось получить номер документа для сохранения операции.", ELogStatus.Error, true);
            return false;
        }

        // The receipt template is filled before the print decision, so data exists even when no
        // fiscal print happens.
        data = new DeviceManager.Scripts.DataTemplate();
        Devices_v2.ReceiptDataCollection(data, opData, docNumber, TotalSum);

        bool isDeviceRequest = false;

        // Выполняем печать чека на фискальном принтере
        if (opData.TypeOperation == (int)(ECodeOperationType.Sale) ||
            opData.TypeOperation == (int)(ECodeOperationType.SALE_SERVICE_GOODS))
        {
            // A fiscal receipt is attempted only for sales, with at least one device bound and the
            // print option on. isDeviceRequest tells SavePayments whether that happened.
            if (bsDevices.Count > 0)
            {
                if (isFiscalPrint)
                {
                    isDeviceRequest = true;

                    // When printing fails, the collected rows, the payment sums and notes, and the
                    // print data are reset. The operation is then not written to the database.
                    if (!devices.FiscalPrint(data))
                    {
                        dtOperations.Rows.Clear();
                        opData.dsDetails.Tables["Details"].Rows.Clear();

                        foreach (var payment in opData.Payments)
                        {
                            payment.SumDefault = 0m;
                            payment.PaySum = 0m;
                            payment.SumGroupPay = 0m;
                            payment.Note = string.Empty;
                        }

                        printData.Clear();

                        ApplicationLog.AddRecord("Возникла проблема при печати чека. " + data.Response, ELogStatus.Error, "TeltaRex Commerce");
                        AppLogs.MessageLog($"{data.Response}\nЧек не был распечатан операция не записана!", ELogStatus.Error, true);
                        return false;
                    }
                }
            }
        }

        // The rows are cleared again on a database failure. A receipt already printed above is not
        // reversed here.
        if (!SaveOperationDB(docNumber, isDeviceRequest))
        {
            dtOperations.Rows.Clear();
            opData.dsDetails.Tables["Details"].Rows.Clear();

            AppLogs.MessageLog("Возникла проблема с сохранением операции в базу данных.", ELogStatus.Error, true);
            return false;
        }

        // The saved number and the object's prefix are stored in opData before PrintDocs and
        // ClearOperation run.
        opData.CurrentDoc = docNumber;
        opData.DocPrefix = opData.Object.DocPrefix;

        PrintDocs();

        IsNewOperation = true;
        ClearOperation();

        return true;
    }

    /// <summary>
    /// Метод формирования документов печати
    /// </summary>
    private void PrintDocs()
    {
        // Two switches must both be on: the print-documents menu item and printData.IsPrint.
        if (!tsmiPrintDocs.Checked)
            return;

        if (!printData.IsPrint)
            return;

        // Templates match the document's operation type, except that a money transfer uses
        // COST_ITEM_TURNOVER templates. A template ID of 0 serves every user; any other ID must
        // equal the active user's ID.
        var listPrint = PrintManager.GetListPrintDocuments.ListDocuments
            .Where(x =>
            ((opData.TypeOperation != (int)ECodeOperationType.TRANSFER_OF_MONEY && x.OperType == opData.TypeOperation) ||
            (opData.TypeOperation  == (int)ECodeOperationType.TRANSFER_OF_MONEY && x.OperType == (int)ECodeOperationType.COST_ITEM_TURNOVER))
            && (x.ID == 0 || x.ID == CurrentSettings_v2.ActiveUser.ID)
            );


        if (listPrint == null)
            return;

        // If any matching template has ActionType 2, the user picks templates in a dialog that
        // fills filterList with GUIDs. Only those templates are kept, and cancelling skips
        // printing.
        if (listPrint.Count(x => x.ActionType == 2) > 0)
        {
            var filterList = new List<string>();

            using (var fSelectPrintDocument = new FSelectPrintDocument(listPrint.ToList(), ref filterList))
            {
                if (fSelectPrintDocument.ShowDialog() != DialogResult.OK)
                    return;

                listPrint = listPrint.Where(x => filterList.Contains(x.GUID));
            }
        }

        printData.IsPrint = tsmiPrintDocs.Checked;
        // Reads Partner.Email when a partner is set.
        printData.Email = opData.Partner?.Email;

        // The preview is built from the copy returned by GetDeepClone, not from printData itself.
        var currentPrintData = printData.GetDeepClone();

        var reportPrint = new FastReport.Report();
        Reporting.PreviewDocumens_v3(listPrint.ToList(), currentPrintData, reportPrint);

        // The preview form is embedded as a borderless child page of the main form instead of
        // opening as its own window. Its title uses printData.IsDesign while the viewer gets the
        // copy's flag.
        var fPreview = new FPreviewFastReport(reportPrint, currentPrintData.IsDesign)
        {
            TopLevel = false,
            FormBorderStyle = FormBorderStyle.None,
            Dock = DockStyle.Fill,
            Text =
            (printData.IsDesign ? "Дизайнер документа " : "Печать документа ") + "[" + Text +"]",
            Visible = true
        };

        ((FMain_v2)mainForm)?.ShowPage(fPreview);
    }
    #endregion

    #region Сохранение операции

    /// <summary>
    /// Сохраниение документа
    /// </summary>
    private void tsbSave_Click(object sender, EventArgs e)
    {
        // Autosave is switched off for the manual save because SaveNotApplyAsync returns false
        // while IsAutoSave is off. It is switched back on in both the failure and success paths.
        IsAutoSave = false;

        if (!SaveNotApply())
        {
            IsAutoSave = true;
            AppLogs.MessageLog("Возникла проблема с сохранением операции в базу данных.", ELogStatus.Error, true);
            return;
        }

        var strOperation = Translate.GetString(((ECodeOperationType)opData.TypeOperation).ToString());

        // The title switches to edit mode with the document number that SaveNotApply assigned.
        Text = $"Редакция документа №{opData.CurrentDoc}" + $" ({strOperation})";

        // Tag concatenates type, document number and object ID with no separator. For example type
        // 2, document 15 and object 3 give "2153".
        Tag = $"{opData.TypeOperation}{opData.CurrentDoc}{opData.Object.ID}";
        IsAutoSave = true;
    }

    private bool SaveNotApply()
    {
        // The connection is checked before any number is reserved or data is written.
        if (!DatabaseManager.TestConnection(false))
        {
            MessageBox.Show($@"Нет связи с SQL сервером. Дальнейшая корректная работа не возможна. Проверьте соединение.",
                    "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        // Transfers and write-offs need a target object. Without one the focus moves to its box
        // and saving stops.
        if (opData.OperType == ECodeOperationType.Transfer || opData.OperType == ECodeOperationType.WriteOff)
        {
            if (opData.ObjectTransfer == null || opData.ObjectTransfer.ID == 0)
            {
                AppLogs.MessageLog("Не выбран объект для перемещения!", ELogStatus.Error, true);
                tbTransferObject.Focus();
                return false;
            }
        }

        // Only a new document (CurrentDoc 0) gets a number from MaxDocNumber. A document saved
        // before keeps its number, so re-saving updates that document.
        opData.CurrentDoc = opData.CurrentDoc == 0
                    ? Operations.MaxDocNumber(opData.Object.ID, opData.TypeOperation)
                    : opData.CurrentDoc;

        // MaxDocNumber returning 0 is treated as failure, and no save is attempted.
        if (opData.CurrentDoc == 0)
        {
            AppLogs.MessageLog("Не удалось получить номер документа для сохранения операции.", ELogStatus.Error, true);
            return false;
        }

        return SaveOperation();
    }

    /// <summary>
    /// Autosave does nothing and returns false while IsAutoSave is off. SaveNotApply shows dialogs, moves the focus
    /// and reads the form's boxes, so it runs on the UI thread, not on a pool thread.
    /// </summary>
    private async Task<bool> SaveNotApplyAsync()
    {
        // The result stays false when autosave is off, so callers cannot tell a skipped save from
        // a failed one.
        var result = false;
        if (IsAutoSave)
            result = SaveNotApply();

        return result;
    }

    /// <summary>
    /// Провести операцию и сохранить
    /// </summary>
    private bool SaveApply()
    {
        // The demo message only informs the user. Posting continues after it.
        if (CurrentSettings_v2.DemoLicense >= 2)
        {
            AppLogs.MessageLog("Вы видите данное сообщение, так как используете демо период больше установленного времени. Обратитесь к специалисту для решения данного вопроса.", ELogStatus.Information, true);
        }

        // Проверка наличия связи с сервером
        if (!DatabaseManager.TestConnection(CurrentSettings_v2.ConnectionString))
        {
            MessageBox.Show($@"Нет связи с SQL сервером. Дальнейшая корректная работа не возможна. Проверьте соединение.",
                    "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        //Проверяем состояние кнопки отправки чеков
        if (tsmiReceiptEmailSMS.Checked)
        {
            // The receipt address is taken only when the dialog returns OK. Otherwise
            // ClientAddress keeps its earlier value.
            using (var frmClientAddress = new FReceiptEmailSMS(false))
            {
                frmClientAddress.PartnerPhone = opData.Partner.Phone;
                frmClientAddress.PartnerEmail = opData.Partner.Email;
                if (frmClientAddress.ShowDialog(this) == DialogResult.OK)
                    opData.ClientAddress = frmClientAddress.ClientAddress;
            }
        }

        // The operation type chooses between posting directly, posting and then taking a
        // prepayment, or going through the payment form first.
        switch ((ECodeOperationType)opData.TypeOperation)
        {
            // Операции, которые проводятся без формы оплаты
            case ECodeOperationType.RESORT:
            case ECodeOperationType.WriteOff:

            case ECodeOperationType.CREATION:
            case ECodeOperationType.Cutting:

            case ECodeOperationType.COST_ITEM_TURNOVER:
            case ECodeOperationType.TRANSFER_OF_MONEY:

            case ECodeOperationType.COMING_SERVICE_GOODS:
            case ECodeOperationType.Purchase:

                // These types post directly with no payment form, and SaveApplyOperation gets
                // false, so no fiscal receipt is printed.
                if (!SaveApplyOperation(false))
                    return false;
                break;

            // Если текущая операция - это прием пользователя, то нужно завершить операцию
            // и перейти к вызову операции прихода денежных средств для обработки авансового 
            // полученного платежа.
            case ECodeOperationType.USER_RECEPTION:
                {
                    // The partner is captured before posting because SaveApplyOperation ends with
                    // ClearOperation. The saved reference is still available for the FPay dialog
                    // opened afterwards.
                    Partner_v3 partner = opData.Partner;
                    if (!SaveApplyOperation(false))
                        return false;
                    if (tsmiChangePrepay.Checked)
                    {
                        //после окончания операции, вызываем операцию пополнения средств

                        using (var fPay = new FPay(partner, EPayFormAction.CASH_BOX))
                        {
                            fPay.ShowDialog(this);
                        }
                    }
                }
                break;

            // Остальные операции проводятся через форму оплаты
            default:
                {
                    // The payment date is taken from the operation date picker before the payment
                    // form opens.
                    opData.PayDate = dtpDateOperation.Value;
                    using (var fPayment = new FPay(opData))
                    {
                        fPayment.TotalSum = TotalSum;

                        fPayment.PaySum = DraftDocPaySum;

                        // With no paid sum from a draft, the payment line of the last used type is
                        // prefilled with the full total.
                        if (DraftDocPaySum == 0)
                        {
                            var pay = opData.Payments.FirstOrDefault(p => p.PayType == lastPayType);
                            pay.PaySum = TotalSum;
                        }

                        fPayment.TypeChange = 1;

                        if (fPayment.ShowDialog(this) == DialogResult.OK)
                        {
                            // The first payment with a positive sum sets lastPayType, so the next
                            // operation prefills that type. For example, paying by type 2 makes
                            // the next sale start on type 2.
                            var payment = opData.Payments.FirstOrDefault(p => p.PaySum > 0);
                            if (payment != null)
                                lastPayType = payment.PayType;

                            // When the payment dialog is cancelled, nothing is saved and the
                            // method returns false.
                            if (!SaveApplyOperation(fPayment.chbPrintFP.Checked))
                                return false;
                        }
                        else
                            return false;
                    }
                }
                break;
        }

        // This runs after SaveApplyOperation and replaces the true value it set, so a successful
        // post leaves IsNewOperation false.
        IsNewOperation = false;

        return true;
    }

    /// <summary>
    /// Проверка операции перед проведением
    /// </summary>
    private bool CheckOperation()
    {
        // The service-goods flag is reset on each check and set again by the row loop below.
        printData.IsExistServiceGoods = false;
        decimal totalQuantity = 0;
        bool isUpdateRealQuantity = false;

        // Price rules are applied before validation. The click handler undoes them with
        // CancelPricesRules on every path after this check.
        ApplyPricesRules(tsbViewPricesRules.Checked);

        // IsStopOperation is consumed here: it is reset to false and the check fails once.
        if (opData.IsStopOperation)
        {
            opData.IsStopOperation = false;
            return false;
        }

        // Для инвентаризации текущим днем обновляем реальные количества
        if (opData.TypeOperation == (int)ECodeOperationType.Inventory)
        {
            // Stored quantities are reloaded only for an inventory dated today. The status bar is
            // refreshed around the slow call so the message shows while it runs.
            if (dtpDateOperation.Value.Date == DateTime.Now.Date)
            {
                isUpdateRealQuantity = true;
                tsslStatus.Text = "Обновление реальных количеств";
                ssOperations.Refresh();
                opData.store = GoodStore.GetQuantities(opData.Object.ID);
                tsslStatus.Text = string.Empty;
                ssOperations.Refresh();
            }
        }

        // These types may have rows with zero quantity and are also exempt from the partner
        // requirement below.
        var isZeroQuantityAllowed = opData.OperType == ECodeOperationType.Inventory
            || opData.OperType == ECodeOperationType.COST_ITEM_TURNOVER
            || opData.OperType == ECodeOperationType.TRANSFER_OF_MONEY
            || opData.OperType == ECodeOperationType.Purchase;

        switch (opData.OperType)
        {
            case ECodeOperationType.WriteOff:
            case ECodeOperationType.Transfer:
                if (opData.ObjectTransfer == null || opData.ObjectTransfer.ID == 0)
                {
                    AppLogs.MessageLog("Не выбран объект для перемещения!", ELogStatus.Error, true);
                    tbTransferObject.Focus();
                    return false;
                }
                break;
            default:
                if (!isZeroQuantityAllowed && (opData.Partner == null || opData.Partner.ID == 0))
                {
                    AppLogs.MessageLog("Не выбран партнёр в операции", ELogStatus.Error, true);
                    return false;
                }
                break;
        }

        // Each row is checked in order, and the first failing rule shows its message and ends the
        // check.
        foreach (Operation op in bsOpWithRules)
        {
            // Rows with neither a good nor an attribute are skipped and do not count toward the
            // total.
            if (op.GoodID == 0 && op.AttributeID == 0)
                continue;

            if (op.Quantity == 0 && !isZeroQuantityAllowed)
            {
                AppLogs.MessageLog("Присутствуют товары с нулевым количеством, проведение операции не возможно.", ELogStatus.Error, true);
                return false;
            }

            if (isUpdateRealQuantity)
            {
                var store = opData.store.FirstOrDefault(s => s.GoodID == op.GoodID && s.AttributeID == op.AttributeID);
                // A good with no store record gets a real quantity of 0.
                op.RealQuantity = store != null ? store.Quantity : 0;
            }

            // Rows with TypeID 2 need an attribute. An AttributeID of 0 or -1 counts as none
            // chosen.
            if (op.TypeID == 2 && (op.AttributeID == 0 || op.AttributeID == -1))
            {
                AppLogs.MessageLog("Присутствуют товары у которых не выбрана характеристика, проведение операции не возможно.", ELogStatus.Error, true);
                return false;
            }

            if (op.TypeID == 3)
                printData.IsExistServiceGoods = true;

            // Контроль ухода в минус по остаткам
            if (!CurrentSettings_v2.QuantityMinus && GetSign.SignDoc(opData.TypeOperation, 2, 1) == -1 && op.TypeID != 3)
            {
                var store = opData.store.FirstOrDefault(s => s.GoodID == op.GoodID && s.AttributeID == op.AttributeID);
                if (store != null && op.Quantity > store.Quantity)
                {
                    AppLogs.MessageLog("Запрещено проводить операцию, если количество товаров на объекте меньше количества в операции.", ELogStatus.Error, true);
                    return false;
                }
            }

            // Контроль ухода в минус по алкогольным товарам
            if (CurrentSettings_v2.Country == (int)COUNTRY.Беларусь
                && !CurrentSettings_v2.AlcoholMinus
                && GetSign.SignDoc(opData.TypeOperation, 2, 1) == -1
                && TeltaRexData.GoodProperties.FirstOrDefault(p => p.GoodID == op.Good.ID && p.TypeID == 10 && p.Value == "1") != null)
            {
                var store = opData.store.FirstOrDefault(s => s.GoodID == op.GoodID && s.AttributeID == op.AttributeID);
                if (store != null && op.Quantity > store.Quantity)
                {
                    AppLogs.MessageLog("Запрещено проводить операцию для алкогольных товаров, если количество товаров на объекте меньше количества в операции.", ELogStatus.Error, true);
                    return false;
                }
            }

            totalQuantity += op.Quantity;
        }

        // Pending edits in the binding source are committed and the grid repainted, so the real
        // quantities set above are shown.
        bsOpWithRules.EndEdit();
        dgvOperation.Refresh();

        // Only Inventory and Purchase may post with a zero total. COST_ITEM_TURNOVER or
        // TRANSFER_OF_MONEY rows that pass the per-row check still fail here if all quantities are
        // 0.
        if (totalQuantity == 0)
        {
            var operationType = (ECodeOperationType)opData.TypeOperation;
            if (operationType != ECodeOperationType.Inventory && operationType != ECodeOperationType.Purchase)
            {
                AppLogs.MessageLog("Нулевые количества в операции, сохранение не возможно", ELogStatus.Error, true);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Проведение и сохранение документа
    /// </summary>
    private void tsbSaveApply_Click(object sender, EventArgs e)
    {
        // Autosave is suspended and the button disabled while posting, so a second click cannot
        // start another post.
        IsAutoSave = false;
        dgvOperation.Select();
        tsbSaveApply.Enabled = false;

        // On a failed check the button, the price rules and autosave are all restored before
        // returning.
        if (!CheckOperation())
        {
            tsbSaveApply.Enabled = true;
            CancelPricesRules();
            IsAutoSave = true;
            return;
        }

        // After a successful post the button stays disabled. It is re-enabled only when SaveApply
        // fails or is cancelled.
        if (!SaveApply())
            tsbSaveApply.Enabled = true;

        CancelPricesRules();
        IsAutoSave = true;
    }
    #endregion
}
