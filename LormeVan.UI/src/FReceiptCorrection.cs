/*
 * Builds and prints a correction receipt for an existing sale document. The constructor fills the
 * shared opData: organization, the payment types allowed on this till and the positions reloaded
 * from the stored document. Each document row becomes an Operation in bsCurrentOperation, and the
 * grid is bound to that list. The print button turns those operations into print items, opens
 * FPay, then adds the correction fields and sends everything to the fiscal device. opData must be
 * created before LoadDocument, because AddItemInOperation reads opData.Organization for tax
 * system, device and VAT group.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using static LormeVan.DeviceManager.Scripts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FReceiptCorrection : Form
    {
        #region Properties
        /// <summary>
        /// The document being corrected; supplies the header text, the load parameters and the
        /// document number passed to the device at print time.
        /// </summary>
        BusinesLogic.Document selectedDocument;
        /// <summary>
        /// Shared state for the whole form: organization, allowed payments, total, print items and,
        /// after the payment dialog, the correction details.
        /// </summary>
        BusinesLogic.OperationData opData;
        #endregion

        public FReceiptCorrection(BusinesLogic.Document _selectedDocument)
        {
            //получаем необходимые данные
            selectedDocument = _selectedDocument;
            
            //выполняем метод инициализации вывода окна на шаблоне стандартной формы
            InitializeComponent();

            //задаём заголовок окна
            lblHeader.Text = selectedDocument.OperType == ECodeOperationType.Purchase
                ? $"Чек коррекции прихода №{selectedDocument.ReceiptNumber} от {selectedDocument.CreatedDateTime:dd.MM.yyyy}"
                : $"Чек коррекции возврата прихода №{selectedDocument.ReceiptNumber} от {selectedDocument.CreatedDateTime:dd.MM.yyyy}";
            
            //формируем данные для печати
            opData = new OperationData
            {
                TypeOperation = (int)selectedDocument.OperType,
                CurrentDoc = selectedDocument.DocNumber,
                Object = selectedDocument.Object,
                Partner = selectedDocument.Partner,
                Organization = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == selectedDocument.OrganizationID)
            };

            //заполняем табличный массив документом
            LoadDocument(selectedDocument.ObjectID, selectedDocument.DocNumber, selectedDocument.DocPrefix, (int)selectedDocument.OperType, selectedDocument.MachineName);
            
            //формируем таблицу типов оплат
            PreparingPayments();

            //формируем и выводим итоговую сумму чека
            var totalSum = bsCurrentOperation.List.OfType<Operation>().ToList().Sum(o => o.TotalPriceOut);
            // Sums TotalPriceOut over the operations added by LoadDocument; if loading failed
            // before any row was added the list is empty and the total is 0.
            opData.Total(totalSum);
            kgbPositions.Values.Description = $"Сумма: {opData.TotalSum:f2}";
            
            //заполняем данные о юрлице
            lblTaxSystem.Text = opData.Organization.TaxSystemID == 0 ? "Без привязки (СНО от товара)" : ItemType.TaxTypes().FirstOrDefault(t => t.ID == opData.Organization.TaxSystemID).Name;
            // Selecting index 0 ("Самостоятельно") raises SelectedIndexChanged, whose handler
            // disables the order-number group until "По предписанию" is chosen.
            kcbCorrectionType.SelectedIndex = 0;
            kdtpCorrectionDate.Value = DateTime.Now;
        }

        /// <summary>
        /// Refreshes the payment type list, adds a Payment_v2 to opData.Payments for each type
        /// enabled on this workstation, then lists the payments recorded on the original receipt.
        /// </summary>
        private void PreparingPayments()
        {
            PaymentsTypes.GetAll();
            foreach (var item in PaymentsTypes.AllTypes)
            {
                bool pay;
                // SBP is offered only when some active device supports it; card, bank, advance,
                // debt and prepay follow configuration flags; Cash, Awards and Credit are never
                // added here; any other type is always added.
                switch ((ECodeTypePay)item.ID)
                {
                    case ECodeTypePay.SBP:
                        pay = Devices_v2.AllDevices.Any(d => d.Status == true && d.IsSBP == true);
                        break;
                    case ECodeTypePay.Card:
                        pay = Configuration_v2.GetBool("PayCard");
                        break;
                    case ECodeTypePay.Account:
                        pay = Configuration_v2.GetBool("PayBank");
                        break;
                    case ECodeTypePay.PayAvans:
                        pay = Configuration_v2.GetBool("PayAvans");
                        break;
                    case ECodeTypePay.InDebt:
                        pay = Configuration_v2.GetBool("PayCredit");
                        break;
                    case ECodeTypePay.Prepay:
                        pay = Configuration_v2.GetBool("Prepay");
                        break;
                    case ECodeTypePay.Cash: continue;
                    case ECodeTypePay.Awards: continue;
                    case ECodeTypePay.Credit: continue;
                    default:
                        pay = true;
                        break;
                }
                if (!pay) continue;
                opData.Payments.Add(new Payment_v2(item.ID));
            }

            //получить с чека данные по оплатам
            foreach (var item in Payments.Get((int)opData.OperType, opData.Object == null ? 0 : opData.Object.ID, opData.CurrentDoc))
            {
                // Each payment is appended on a new line under the label's initial "Проведённые
                // оплаты:" text, e.g. "\nName: 150.00".
                lblPayments.Text += $"\n{item.Name}: {item.PaySum}";
            }
        }
        #region Methods

        /// <summary>
        /// Any exception is logged and swallowed. The grid then stays unbound, the print button is
        /// disabled, and the constructor carries on with whatever rows were added.
        /// </summary>
        private void LoadDocument(int objectId, int docNumber, string docPrefix, int operType, string machineName)
        {
            try
            {
                var document = new Documents();
                var selDocument = document.GetDocument(docPrefix, docNumber, objectId, operType, machineName);
                BindingSource dtb = new BindingSource();
                dtb.DataSource = selDocument;
                // Rows whose GoodID is not found by Good_v3.Get are skipped, so the grid can show
                // fewer rows than the stored document.
                foreach (DataRowView item in dtb)
                {
                    if (BusinesLogic.Good_v3.Get(Convert.ToInt32(item["GoodID"]), out var g))
                    {
                        var goodItem = new BusinesLogic.Item(g)
                        {
                            PriceOut = Convert.ToDecimal(item["PriceOut"]),
                            Quantity = Convert.ToDecimal(item["Quantity"]),
                            Discount = Convert.ToDecimal(item["Discount"]),
                        };
                        // The direct unboxing cast requires AttributeID to hold an int; a DBNull
                        // value throws InvalidCastException, which the catch below logs.
                        if ((int)item["AttributeID"] > 0)
                        {
                            // The attribute gets the row's own PriceOut, so in AddItemInOperation
                            // pricePer equals the row price unless that price is zero.
                            goodItem.Attribute = new GoodAttribute_v3
                            {
                                ID = (int)item["AttributeID"],
                                PriceOut = Convert.ToDecimal(item["PriceOut"]),
                                Value = item["AttributeValue"].ToString()
                            };
                        }
                        AddItemInOperation(goodItem);
                    }
                }
                // Turning off auto-generation keeps only the designer columns bound to
                // DisplayName, Quantity, Measure and PriceOut; binding happens after all rows are
                // added.
                dgvPositions.AutoGenerateColumns = false;
                dgvPositions.DataSource = bsCurrentOperation;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FReceiptCorrection.LoadDocument]");
                kbPay.Enabled = false;
            }
        }
        /// <summary>
        /// Converts one Item into an Operation, appends it to bsCurrentOperation and recomputes VAT
        /// and totals; the call in this form passes no modifiers.
        /// </summary>
        private void AddItemInOperation(BusinesLogic.Item item, List<BusinesLogic.ReceiptModifier> modifiers = null)
        {
            //создаём позицию для печати чека и ндс
            Operation op = new Operation();
            //получаем данные позиции
            op.ID = item.ID;
            op.Good = item.Good;
            op.Ratio = item.Ratio;
            op.DisplayName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.DisplayName : item.SpecialName;
            op.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.PrintName : item.SpecialName;
            switch (BusinesLogic.CurrentSettings_v2.PrintProductNameType)
            {
                case 0: op.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.DisplayName : item.SpecialName; break;
                case 1: op.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.PrintName : item.SpecialName; break;
                case 2: op.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.Code + " " + item.Good.DisplayName : item.SpecialName; break;
                case 3: op.PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.Code + " " + item.Good.PrintName : item.SpecialName; break;
            }
            // A nonzero organization tax system takes precedence over the good's own; that system
            // picks the first active fiscal printer with the same tax system.
            var taxSytemId = opData.Organization.TaxSystemID == 0 ? op.Good.Property.TaxSystem : opData.Organization.TaxSystemID;
            var device = Devices_v2.AllDevices.FirstOrDefault(d => d.Status == true && d.GroupID == EDeviceType.FiscalPrinter && d.TaxSystem == taxSytemId);
            var taxType = ItemType.TaxTypes().FirstOrDefault(t => t.ID == op.Good.Property.TaxSystem).Name;
            // Appends a second display line with the good's tax type and the chosen printer, e.g.
            // "Milk\nTaxName (Printer1)"; with no matching printer the parentheses are empty.
            op.DisplayName += $"\n{taxType} ({device?.Name})";
            op.GroupID = item.Good.GroupID;
            op.Measure = string.IsNullOrWhiteSpace(item.Measure) ? item.Good.MeasureMain : item.Measure;
            op.Discount = item.Discount;
            op.PriceIn = item.Good.PriceIn;
            op.PriceInNotEdit = item.Good.PriceIn;

            decimal pricePer = 0;
            if (item.Attribute != null)
            {
                op.AttributeID = item.Attribute.ID;
                op.AttributeValue = item.Attribute.Value;
                op.ExpirationDate = item.Attribute.ExpirationDate;
                pricePer = item.Attribute.PriceOut;
            }

            // The unedited price uses the attribute price when it is nonzero, else the item price,
            // rounded to 2 places away from zero: 10.005 becomes 10.01 and -10.005 becomes -10.01.
            op.PriceOutNotEdit = Math.Round(pricePer == 0 ? item.PriceOut : pricePer, 2, MidpointRounding.AwayFromZero);
            op.PriceOut = Math.Round(item.PriceOut, 2, MidpointRounding.AwayFromZero);
            op.Barcode = string.IsNullOrWhiteSpace(item.Good.BarcodeWeight) ? item.Good.Barcode : item.Good.BarcodeWeight;
            op.Quantity = item.Quantity;
            op.Status = item.Status;
            op.Note = item.Note;
            if (modifiers != null && modifiers.Count > 0)
            {
                foreach (var mod in modifiers)
                {
                    if (!Good_v3.Get(mod.GoodID, out var modGood)) continue;
                    var modItem = new Item(modGood);
                    modItem.Quantity = mod.Quantity;
                    modItem.PriceOut = modGood.PriceOut;
                    op.Modifiers.Add(modItem);
                }
            }
            op.Set = item.Set;
            op.Subscription = item.Subscription;
            op.VatInGroup = item.Good.VAT;
            op.VatOutGroup = item.Good.VAT;
            // Only the outgoing VAT group is replaced by the organization's group; the incoming
            // group stays the good's.
            if (opData.Organization.VatGroupID != 0)
            {
                BusinesLogic.VAT vat = BusinesLogic.VAT.Get(opData.Organization.VatGroupID);
                op.VatOutGroup = vat;
            }
            // The operation is added before the calculations so the list passed to the calc
            // methods already contains it; their results are stored on this newest operation.
            bsCurrentOperation.Add(op);

            //перерасчет НДС
            op.VatIn = methodsOperations.CalcVatInSum(bsCurrentOperation);
            op.VatOut = methodsOperations.CalcVatOutSum(bsCurrentOperation);
            op.GoodTotal = methodsOperations.CalcTotalWithDiscount(bsCurrentOperation);
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Открытие окна печати чека коррекции за наличный расчет
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kbCashPay_Click(object sender, EventArgs e)
        {
            //печать какого чека прихода будем делать
            opData.PrintItems.Clear();
            // PrintItems is cleared first so repeated clicks do not duplicate positions; rows with
            // good ID 0 or zero quantity are left off the receipt.
            foreach (BusinesLogic.Operation op in bsCurrentOperation)
            {
                if (op.Good?.ID == 0 || op.Quantity == 0)
                    continue;
                ReceiptPrintItem.Add(opData, op, ref opData.IsNotPrintGood);
            }

            //передаём данные для окна оплаты
            using (var frm = new FPay(opData) { TypeChange = 1, TotalSum = opData.TotalSum })
            {
                //проверяем тип результата окна оплаты, если было закрытие не через нажатие кнопки "Оплатить", тогда выходим из метода оплаты
                if (frm.ShowDialog(this) != DialogResult.OK) return;

                // The correction details are read only after the payment dialog returns OK. Type
                // is the combo index (0 self-initiated, 1 by order). Number is read even while its
                // group is disabled.
                opData.ReceiptCorrection = new ReceiptCorrection
                {
                    FiscalSign = ktbFiscalSign.Text,
                    Type = kcbCorrectionType.SelectedIndex,
                    Number = ktbCorrectionNumer.Text,
                    Date = kdtpCorrectionDate.Value
                };

                //выполняем операцию по печати чека коррекци прихода
                DataTemplate dts = new DataTemplate();
                dts.opData = opData;

                // Collects receipt data into the template using the original document number and
                // the total computed in the constructor.
                Devices_v2.ReceiptDataCollection(dts, dts.opData, selectedDocument.DocNumber, dts.opData.TotalSum);

                Devices_v2 bl = new Devices_v2(dts.opData);
                // On failure the device response is logged as a warning and the form stays open;
                // on success the header text is shown in the confirmation message.
                if (!bl.ReceiptCorrect(dts))
                {
                    AppLogs.MessageLog(dts.Response, ELogStatus.Warning, true);
                    return;
                }
                AppLogs.ShowInfo("Успешная печать: " + lblHeader.Text);
            }
        }

        private void kcbCorrectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The order-number field is editable only for index 1, "По предписанию".
            kgbCorrectionNumber.Enabled = kcbCorrectionType.SelectedIndex == 1;
        }
        #endregion
    }
}
