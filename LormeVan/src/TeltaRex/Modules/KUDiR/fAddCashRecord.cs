/*
 * Collects one cash-book entry (income or expense) in a dialog, hands the entered values back
 * through static members of fKUDiR, and for an expense can print a fiscal receipt. The constructor
 * binds the combo boxes from the caller's binding sources and TeltaRexData and, when editing,
 * fills them from a DataRowView. Load then calls Deserializing to restore the last saved choices.
 * Changing the operation type refilters the cash-type list and switches the printer and VAT
 * groups; changing the payment type shows or hides the bank commission. btnOK_Click validates the
 * input, writes the results, saves the choices through Serializing and, for an expense with a
 * printer chosen, calls Print before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.UI;
using LormeVan.UI.Components;
using ConvertString = LormeVan.BusinesLogic.ConvertString;
using SerializationData = LormeVan.BusinesLogic.SerializationData;

namespace LormeVan.TeltaRex.Modules.KUDiR
{
    /// <summary>
    /// Dialog for one cash entry. It closes with OK only from btnOK_Click, and kbClose closes it
    /// with Cancel through its DialogResult without writing anything to fKUDiR.
    /// </summary>
    public class fAddCashRecord : ThemeForm
    {
        /// <summary>
        /// Chosen partner, or null when none. It is set by OpenDictionary or the edit branch of the
        /// constructor, and cleared by btnRemovePartner_Click or by choosing a user.
        /// </summary>
        private Partner_v3 partner;
        /// <summary>
        /// Chosen employee, or null when none. The select buttons and the edit restore keep at most
        /// one of user and partner set.
        /// </summary>
        private User_v3 user;
        /// <summary>
        /// The constructor replaces this new instance with the caller's BindingSource. The filter
        /// set by cbOperationType_SelectedIndexChanged therefore lands on the caller's object and
        /// stays there after the dialog closes.
        /// </summary>
        private readonly BindingSource BsCashTypes = new BindingSource();
        /// <summary>
        /// Read only by Deserializing, which skips restoring the operation and cash type when it is
        /// true.
        /// </summary>
        private readonly bool isEdit;

        /// <summary>
        /// Current doc number
        /// </summary>
        public int currentDocNumber;

        /// <summary>
        /// BsCashTypes must be assigned before InitializeComponent and the operation-type
        /// DataSource. Binding kcbOperationType raises SelectedIndexChanged, and that handler
        /// filters this BindingSource.
        /// </summary>
        public fAddCashRecord(BindingSource BsCashTypes, BindingSource BsPayTypes, bool isEdit = false, DataRowView Dr = null)
        {
            this.BsCashTypes   = BsCashTypes;
            this.isEdit        = isEdit;

            // Loads partners into TeltaRexData.Partners, which the edit branch below searches by
            // PartnerOffer.
            Partner_v3.GetAll();

            // InitializeComponent attaches the SelectedIndexChanged and SelectedValueChanged
            // handlers, so it must run before any DataSource below is assigned for those handlers
            // to fire.
            InitializeComponent();

            // The members are set before DataSource so that the first SelectedIndexChanged already
            // sees an ID in SelectedValue. ConvertString.ToInt in the handler needs that ID, not
            // the bound item.
            kcbOperationType.ValueMember = "ID";
            kcbOperationType.DisplayMember = "Name";
            // Setting DataSource raises cbOperationType_SelectedIndexChanged. That fires before
            // the remaining combo boxes are bound.
            kcbOperationType.DataSource = ItemType.GetSignPay();

            // Only objects with Status above zero are listed. An edited row whose ObjectID points
            // to any other object has nothing to match at the SelectedValue assignment below.
            var objects = TeltaRexData.Objects.Where(o => o.Status > 0).ToList();
            this.kcbObject.ValueMember = "ID";
            this.kcbObject.DisplayMember = "DisplayName";
            this.kcbObject.DataSource = objects;

            // cbPaymentType_SelectedValueChanged reads only SelectedIndex, so binding before the
            // members are set does not affect which entry shows the bank commission.
            this.kcbPaymentType.DataSource = BsPayTypes;
            this.kcbPaymentType.ValueMember = "ID";
            this.kcbPaymentType.DisplayMember = "Name";

            // By this point BsCashTypes already carries the sign filter applied when the
            // operation-type combo was bound.
            this.kcbCashType.DataSource = BsCashTypes;
            this.kcbCashType.ValueMember = "ID";
            this.kcbCashType.DisplayMember = "Name";

            // The fiscal printer and VAT group choices are only set up when Country is 0.
            // Otherwise their combo boxes stay unbound.
            if (CurrentSettings_v2.Country == 0)
            {
                //Инициализация устройства
                var printers = PrinterService.ActiveFiscalPrinters().ToList();
                // GUID "0" marks the "do not print" entry. btnOK_Click tests for this value to
                // skip Print(), and it is always the first item.
                printers.Insert(0, new PrinterDevice { GUID = "0", Name = "Не печатать", Status = true });
                
                // The group is made visible first, then hidden again below unless the starting
                // operation type is an expense.
                kgbPrintDevice.Visible = true;
                kcbPrintDevice.DisplayMember = "Name";
                kcbPrintDevice.ValueMember = "GUID";
                kcbPrintDevice.DataSource = printers;

                this.kgbVatGroup.Visible = (CurrentSettings_v2.Country == 0);

                // Called before TeltaRexData.VATs is read for binding here and for the lookups in
                // Deserializing and Print.
                VAT.GetAll();
                kcbVatGroup.DisplayMember = "DisplayName";
                kcbVatGroup.ValueMember = "ID";
                kcbVatGroup.DataSource = TeltaRexData.VATs.ToList();

                // Only an expense (sign -1) can print a receipt, so the printer and VAT groups are
                // hidden for any other starting operation type.
                if ((int)kcbOperationType.SelectedValue != -1)
                {
                    kgbPrintDevice.Visible = false;
                    kgbVatGroup.Visible = false;
                }
            }
            
            // Without a row to edit, the form stays at its defaults. Deserializing may then fill
            // them from the last saved choices.
            if (!isEdit || Dr == null)
                return;

            // The operation type is set before the cash type. Its SelectedIndexChanged refilters
            // BsCashTypes, so the row's CashType is then matched against the list for the row's
            // sign.
            kcbOperationType.SelectedValue = Dr["sign"];
            kcbObject.SelectedValue = Dr["ObjectID"];
            kcbPaymentType.SelectedValue = Dr["PayType"];
            kcbCashType.SelectedValue = Dr["CashType"];
            // The amount is shown as its stored text. btnOK_Click parses it again with
            // ConvertString.ToDecimal.
            ktbPaySum.Text = Dr["PaySum"].ToString();
            kdtpDateOperation.Value = Convert.ToDateTime(Dr["DateDoc"]);

            // UserOffer is checked first, so only one of user or partner is restored even if both
            // are non-zero.
            if (Convert.ToInt32(Dr["UserOffer"]) != 0)
            {
                // The lookup uses TeltaRexData.Users as already loaded, since this form does not
                // load users. An unknown ID leaves user null and the text box empty.
                user = TeltaRexData.Users.FirstOrDefault(u => u.ID == Convert.ToInt32(Dr["UserOffer"]));
                ktbUser.Text = user?.DisplayName;
            }
            else if (Convert.ToInt32(Dr["PartnerOffer"]) != 0)
            {
                // Searches the list loaded by Partner_v3.GetAll at the start of the constructor.
                partner = TeltaRexData.Partners.FirstOrDefault(p => p.ID == Convert.ToInt32(Dr["PartnerOffer"]));
                ktbPartner.Text = partner?.DisplayName;
            }

            // The stored Note packs the note text and the supporting document, separated by '^'.
            // With three parts the middle one is skipped and the document is the last part. For
            // example "rent^x^Act 12" gives note "rent" and document "Act 12"; "rent^Act 12" gives
            // the same result.
            if (Dr["Note"].ToString().Split('^').Length == 3)
            {
                ktbNote.Text = Dr["Note"].ToString().Split('^')[0];
                ktbDocUdost.Text = Dr["Note"].ToString().Split('^')[2];
            }
            else if(Dr["Note"].ToString().Split('^').Length == 2)
            {
                ktbNote.Text = Dr["Note"].ToString().Split('^')[0];
                ktbDocUdost.Text = Dr["Note"].ToString().Split('^')[1];
            }
        }

        /// <summary>
        /// Saves the last operation type, cash type, VAT group and printer under the form's Name.
        /// Any failure is only logged, so saving the entry itself goes on.
        /// </summary>
        private void Serializing()
        {
            try
            {
                var serData = new SerializationData
                {
                    FormAddCashRecord = new FormAddCashRecord
                    {
                        OperationType = (int)kcbOperationType.SelectedValue,
                        CashType      = (int)kcbCashType.SelectedValue,
                        VatGroupId    = (int)kcbVatGroup.SelectedValue,
                        DeviceGuid    = kcbPrintDevice.SelectedValue.ToString()
                    }
                };
                // The key is the form's Name, which InitializeComponent sets to "fAddCashRecord".
                // Every instance of this dialog shares one saved record.
                Serializing_v2.Save(Name, serData, false);
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, $"Method [{nameof(fAddCashRecord)}.{nameof(Serializing)}]", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Runs on Load, after the constructor, so restored values override the constructor's
        /// defaults.
        /// </summary>
        private void Deserializing()
        {
            try
            {
                SerializationData serData;
                // With no saved record the form keeps exactly what the constructor set up.
                if (!Serializing_v2.Load(Name, out serData))
                    return;

                // When editing, the operation and cash type come from the edited row and are not
                // overwritten by the saved choices.
                if (!isEdit)
                {
                    // Setting the operation type first refilters BsCashTypes, so the saved cash
                    // type at the next line is matched against the list for that sign.
                    kcbOperationType.SelectedValue = serData.FormAddCashRecord.OperationType;
                    kcbCashType.SelectedValue = serData.FormAddCashRecord.CashType;
                }

                // A saved VAT group that no longer exists is ignored, and the current selection is
                // kept.
                var isVatGroup = TeltaRexData.VATs.Any(v => v.ID.Equals(serData.FormAddCashRecord.VatGroupId));
                // When the saved ID is missing, the current SelectedValue is assigned back to
                // itself, which leaves the selection unchanged.
                kcbVatGroup.SelectedValue = (isVatGroup ? serData.FormAddCashRecord.VatGroupId : kcbVatGroup.SelectedValue);

                // The saved printer is restored only for an expense, and only if that device is
                // still found by its GUID.
                if (serData.FormAddCashRecord.OperationType == -1)
                {
                    // The test uses the saved OperationType, not the current selection. When
                    // editing an income row, a saved expense still restores the printer choice.
                    var isDevice = (PrinterService.FindByGuid(serData.FormAddCashRecord.DeviceGuid) != null);
                    kcbPrintDevice.SelectedValue = isDevice ? serData.FormAddCashRecord.DeviceGuid : kcbPrintDevice.SelectedValue;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, $"Method [{nameof(fAddCashRecord)}.{nameof(Deserializing)}]", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// The checks run in order: cash type, operation type, then an amount above zero. The first
        /// one that fails shows a message and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a null SelectedValue into 0, so an empty or unselected
            // cash-type list fails this check as well.
            if (Convert.ToInt32(kcbCashType.SelectedValue) == 0)
            {
                AppLogs.ShowInfo("Пожалуйста, выберите вид операции оплаты");
                return;
            }

            if (ConvertString.ToInt(kcbOperationType.SelectedValue) == 0)
            {
                AppLogs.ShowInfo("Пожалуйста, выберите тип операции приход/расход", true);
                return;
            }
            
            // The amount must be strictly positive. "0" is rejected, and tbPaySum_KeyPress already
            // stops a minus sign from being typed.
            if (ConvertString.ToDecimal(ktbPaySum.Text) <= 0)
            {
                AppLogs.ShowInfo("Пожалуйста, укажите сумму оплаты");
                return;
            }
            
            // Results are handed back through static members of fKUDiR. They are written before
            // printing, so a failed print still leaves them set while the dialog stays open.
            fKUDiR.DateDoc = kdtpDateOperation.Value;


            // Each selection is passed back as both its ID and its display text, so the caller
            // does not need to look the name up again.
            fKUDiR.CashType     = ConvertString.ToInt(kcbCashType.SelectedValue);
            fKUDiR.CashTypeText = kcbCashType.Text;

            fKUDiR.sign     = ConvertString.ToInt(kcbOperationType.SelectedValue);
            fKUDiR.signText = kcbOperationType.Text;

            fKUDiR.PaySum     = ConvertString.ToDecimal(ktbPaySum.Text);
            fKUDiR.PayType    = ConvertString.ToInt(kcbPaymentType.SelectedValue);
            fKUDiR.PayTypeText = kcbPaymentType.Text;

            fKUDiR.Note = ktbNote.Text;

            fKUDiR.ObjectID   = ConvertString.ToInt(kcbObject.SelectedValue);
            fKUDiR.ObjectText = kcbObject.Text;

            // This form does not act on the checkbox. It only hands its state back.
            fKUDiR.isPrintOrder = chbPrintOrders.Checked;

            // The recipient is the user's text when one is set, otherwise the partner's text.
            fKUDiR.Poluchatel  = string.IsNullOrWhiteSpace(ktbUser.Text) ? ktbPartner.Text : ktbUser.Text;
            // The recipient text may come from typing alone, while UserOffer and partnerOffer stay
            // 0 unless a user or partner was picked through the dictionary.
            fKUDiR.DocUdost    = ktbDocUdost.Text;
            // IDs are 0 and texts are empty when nothing was picked. A restored user or partner
            // that was not found also counts as nothing picked.
            fKUDiR.UserOffer   = (user != null) ? user.ID : 0;
            fKUDiR.UserOfferText = (user != null) ? user.DisplayName : string.Empty;
            fKUDiR.partnerOffer = (partner != null) ? partner.ID : 0;
            fKUDiR.partnerOfferText = (partner != null) ? partner.DisplayName : string.Empty;

            // The bank commission is passed on only while its group is visible, which
            // cbPaymentType_SelectedValueChanged controls.
            if (kgbBankComission.Visible)
            {
                // When the group is hidden, neither field is written, so both keep whatever fKUDiR
                // held before this dialog opened.
                fKUDiR.isBankComission = true;
                fKUDiR.BankComission   = ConvertString.ToDecimal(ktbBankComission.Text);
            }

            // Choices are saved before printing, so they persist even if printing fails.
            Serializing();
            // Both null (no printer list bound) and "0" (do not print) close the dialog without a
            // receipt, as does any operation type other than an expense.
            if (kcbPrintDevice.SelectedValue == null || kcbPrintDevice.SelectedValue.Equals("0")
                || ConvertString.ToInt(kcbOperationType.SelectedValue) != -1)
            {
                // Setting DialogResult closes the modal dialog and returns OK to the caller.
                DialogResult = DialogResult.OK;
                return;
            }

            // If printing fails, DialogResult is not set and the form stays open so the user can
            // retry or cancel.
            if (!Print())
                return;

            // Reached only after PrintExpense reported success.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Prints an expense receipt with one service line. Its name is the supporting document and
        /// its price is the whole amount. Returns false without printing when the document is empty
        /// or the printer GUID is no longer found.
        /// </summary>
        private bool Print()
        {
            // The supporting document becomes the receipt line's name, so a receipt is not
            // attempted without it.
            if (string.IsNullOrWhiteSpace(ktbDocUdost.Text))
            {
                AppLogs.ShowInfo("Укажите документ-основание для печати чека.");

                return false;
            }

            // SelectedValue is a GUID string, because kcbPrintDevice uses GUID as its ValueMember.
            var printer = PrinterService.FindByGuid(kcbPrintDevice.SelectedValue.ToString());
            if (printer == null)
                return false;

            // CurrentDoc comes from the public currentDocNumber, which stays 0 unless the caller
            // set it before showing the dialog.
            var data = new DataTemplate
                       {
                           opData = new OperationData
                                    {
                                        CurrentDoc = currentDocNumber,
                                        Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == ConvertString.ToInt(kcbObject.SelectedValue)),
                                        TypeOperation = operation_type.doc_in,
                                        Partner = (partner == null ? new Partner_v3() : partner)
                                    },
                           TaxSystem = printer.TaxSystem
                       };

            // Looks up the organization through the selected site's OrganizationID.
            data.opData.Organization = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == data.opData.Object.OrganizationID);

            // A single service item with quantity 1 and ratio 1, so the line total equals the
            // entered amount. For example, 150.00 gives one line of 1 × 150.00.
            var goodService = new Operation
                              {
                                  Good = new Good_v3
                                         {
                                             DisplayName = ktbDocUdost.Text,
                                             PrintName = ktbDocUdost.Text,
                                             PriceOut = ConvertString.ToDecimal(ktbPaySum.Text),
                                             Quantity = 1,
                                             VAT = TeltaRexData.VATs.FirstOrDefault(v => v.ID == ConvertString.ToInt(kcbVatGroup.SelectedValue)),
                                             VatGroupID = ConvertString.ToInt(kcbVatGroup.SelectedValue),
                                             MeasureMain = "шт.",
                                             MeasureAdv = "шт.",
                                             Ratio = 1,
                                             Property = new GoodProperty_v3
                                                        {
                                                            GoodFPID     = (int) TeltaRexData.operTypeBetweenPayType.service,
                                                            TaxSystem    = printer.TaxSystem
                                                        },
                                             TypeID = (int) EGoodType.GoodService
                                         },
                                  DisplayName = ktbDocUdost.Text,
                                  PrintName = ktbDocUdost.Text,
                                  PriceOut = ConvertString.ToDecimal(ktbPaySum.Text),
                                  PriceOutNotEdit = ConvertString.ToDecimal(ktbPaySum.Text),
                                  Quantity = 1
                              };
            // The operation's output VAT group is the same object as the good's VAT, so both name
            // the group chosen in kcbVatGroup.
            goodService.VatOutGroup = goodService.Good.VAT;

            // IsNotPrintGood is passed by ref, so the call can change it directly on opData.
            ReceiptPrintItem.Add(data.opData, goodService, ref data.opData.IsNotPrintGood);

            // One payment covers the full amount in the selected payment type.
            data.opData.Payments = new List<Payment_v2>
                                   {
                                       new Payment_v2
                                       {
                                           // One payment for the whole amount. For example, 150.00
                                           // by the selected type gives PaySum 150.00 and
                                           // SumDefault 150.00.
                                           PayType = (int)kcbPaymentType.SelectedValue,
                                           PaySum = ConvertString.ToDecimal(ktbPaySum.Text),
                                           SumDefault = ConvertString.ToDecimal(ktbPaySum.Text)
                                       }
                                   };

            // The receipt note is the supporting document followed by the partner's name in
            // parentheses.
            data.opData.Note = data.opData.Partner == null ? ktbDocUdost.Text : $"{ktbDocUdost.Text} ({data.opData.Partner.DisplayName})";

            // The receipt data must be collected before PrintExpense, which reports its result in
            // data.Response.
            Devices_v2.ReceiptDataCollection(data, data.opData, currentDocNumber, ConvertString.ToDecimal(ktbPaySum.Text));
            // On failure the printer's Response text is logged as a warning, and returning false
            // keeps the dialog open.
            if (!PrinterService.PrintExpense(printer, data))
            {
                AppLogs.MessageLog(data.Response, ELogStatus.Warning);
                
                return false;
            }
            
            // Only this path lets btnOK_Click close the dialog after a print.
            return true;
        }

        /// <summary>
        /// Shared by the amount and bank commission boxes. Either '.' or ',' is turned into the
        /// current culture's decimal separator and rejected if one is already present. Apart from
        /// that, only digits and control keys such as Backspace get through. For example, with a
        /// ',' separator, typing '.' in "12" gives "12,".
        /// </summary>
        private void tbPaySum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                // Only the first character of the culture's separator is used. For example, ","
                // with a Russian culture, or "." with an invariant one.
                e.KeyChar = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                // If the sender is not a KryptonTextBox, the comparison is false and the separator
                // is let through.
                e.Handled = (sender as KryptonTextBox)?.Text.Contains(e.KeyChar) == true;
                return;
            }

            // Anything that is neither a digit nor a control key is swallowed. This includes '-'
            // and spaces, so negative amounts cannot be typed.
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
        }

        /// <summary>
        /// Runs on every operation-type change. This includes the binding in the constructor and
        /// the SelectedValue assignments in the edit branch and in Deserializing.
        /// </summary>
        private void cbOperationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The filter is cleared first so the new sign replaces the old one instead of
            // combining with it.
            BsCashTypes.RemoveFilter();
            // For example, -1 for an expense and 1 for an income.
            int sign = ConvertString.ToInt(kcbOperationType.SelectedValue);

            // Both are disabled here and re-enabled only for an expense. Visibility is set only in
            // the expense branch, so it is not reset for other types.
            kgbPrintDevice.Enabled = false;
            kcbVatGroup.Enabled = false;

            switch (sign)
            {
                // This branch shows the printer and VAT groups whatever the Country setting. When
                // Country is not 0 they appear with unbound combo boxes, and btnOK_Click then
                // finds a null printer value and skips printing.
                case -1:
                    chbPrintOrders.Text = "Печать расходного кассового ордера";

                    kcbVatGroup.Visible = true;
                    kgbVatGroup.Visible = true;
                    kgbPrintDevice.Visible = true;
                    kgbPrintDevice.Enabled = true;
                    kcbVatGroup.Enabled = true;
                    break;
                // Income changes only the checkbox caption. The printer and VAT groups keep their
                // visibility and stay disabled.
                case 1:
                    chbPrintOrders.Text = "Печать приходного кассового ордера";
                    break;
                // Any other sign, including 0 when nothing is selected, gets the generic caption.
                default:
                    chbPrintOrders.Text = "Печать кассового ордера";
                    break;
            }

            // Cash types with Sign -2 are listed for every operation type. Others are listed only
            // when their Sign matches. For example, sign 1 shows Sign 1 and Sign -2 rows.
            BsCashTypes.Filter = $"Sign = {sign} OR Sign = -2";
        }

        private void cbPaymentType_SelectedValueChanged(object sender, EventArgs e)
        {
            // The bank commission field is tied to the third payment-type entry by position, so
            // reordering BsPayTypes changes which type shows it.
            if (kcbPaymentType.SelectedIndex == 2)
            {
                // Returning here skips the hide at the end of the method.
                kgbBankComission.Visible = true;
                return;
            }
            
            kgbBankComission.Visible = false;
        }

        /// <summary>
        /// A user and a partner cannot both be set. Choosing a user after a partner asks for
        /// confirmation and clears the partner.
        /// </summary>
        private void btnSelectUser_Click(object sender, EventArgs e)
        {
            if (partner != null)
            {
                var dialog = MessageBox.Show(@"В данном документе уже указан партнер, Вы хотите его удалить и задать сотрудника?",
                                             @"Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialog != DialogResult.Yes)
                    return;

                partner = null;
                ktbPartner.Text = string.Empty;
            }

            // On cancel or an empty pick, the partner box gets focus and the user text is left as
            // it was.
            if (!OpenDictionary(ECodeDataType.Users))
            {
                ktbPartner.Focus();
                return;
            }

            // The employee's passport fills the supporting document and overwrites what was typed
            // there.
            ktbDocUdost.Text = (user == null) ? string.Empty : user.Passport;
            // OpenDictionary returned true, so user is non-null here.
            ktbUser.Text = user.DisplayName;
        }

        /// <summary>
        /// Opens the picker and stores the first selected item in user or partner. Returns false on
        /// cancel, an empty selection, or any other data type.
        /// </summary>
        private bool OpenDictionary(ECodeDataType dataType)
        {
            // Opens the dictionary in Select mode for the requested data type.
            var f = new FDictionary("", "", false)
                    {
                        TypeData   = (int) dataType,
                        TypeChange = (int) TypesChanges.Select
                    };

            // The dialog is owned by this form, so it opens modal over it.
            if (f.ShowDialog(this) != DialogResult.OK)
                return false;

            // A null or empty selection counts the same as cancel.
            if (f.selectedItems == null || f.selectedItems.Count == 0)
                return false;

            switch (dataType)
            {
                case ECodeDataType.Users:
                    // Only the first selected item is used, even if the picker returned several.
                    user = (User_v3)f.selectedItems[0];

                    return user != null;
                case ECodeDataType.Partners:
                    partner = (Partner_v3)f.selectedItems[0];

                    return partner != null;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Mirror of btnSelectUser_Click: an existing user is cleared only after confirmation.
        /// </summary>
        private void btnSelectPartner_Click(object sender, EventArgs e)
        {
            if (user != null)
            {
                var dialog = MessageBox.Show(@"В данном документе уже указан сотрудник, Вы хотите его удалить и задать партнера?",
                                             @"Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialog != DialogResult.Yes)
                    return;

                user = null;
                ktbUser.Text = string.Empty;
            }

            if (!OpenDictionary(ECodeDataType.Partners))
            {
                ktbPartner.Focus();
                return;
            }

            // OpenDictionary returned true, so partner is non-null here.
            ktbPartner.Text = partner.DisplayName;
        }

        /// <summary>
        /// Clearing the text also matters because btnOK_Click takes the recipient from ktbUser.Text
        /// before falling back to ktbPartner.Text.
        /// </summary>
        private void btnRemoveUser_Click(object sender, EventArgs e)
        {
            user = null;
            ktbUser.Text = string.Empty;
        }

        /// <summary>
        /// After this, partnerOffer is passed back as 0, and Print uses an empty Partner_v3.
        /// </summary>
        private void btnRemovePartner_Click(object sender, EventArgs e)
        {
            partner = null;
            ktbPartner.Text = string.Empty;
        }

        /// <summary>
        /// Load runs after the constructor has bound every combo box, which Deserializing needs to
        /// match its saved values.
        /// </summary>
        private void fAddCashRecord_Load(object sender, EventArgs e)
        {
            Deserializing();
        }

        /// <summary>
        /// Disposes the designer component container, if there is one, before the base form's own
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. kbSave runs btnOK_Click, both amount boxes share
        /// tbPaySum_KeyPress, and the partner and user ButtonSpecs run the select and remove
        /// handlers. It also sets Name, which Serializing uses as its storage key.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(fAddCashRecord));
            this.chbPrintOrders = new System.Windows.Forms.CheckBox();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.kgbDocIn = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbDocUdost = new Krypton.Toolkit.KryptonTextBox();
            this.kgbVatGroup = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbVatGroup = new Krypton.Toolkit.KryptonComboBox();
            this.kgbObject = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbObject = new Krypton.Toolkit.KryptonComboBox();
            this.kgbOperationType = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbOperationType = new Krypton.Toolkit.KryptonComboBox();
            this.kgbPartner = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbPartner = new Krypton.Toolkit.KryptonTextBox();
            this.btnSelectPartner = new Krypton.Toolkit.ButtonSpecAny();
            this.btnRemovePartner = new Krypton.Toolkit.ButtonSpecAny();
            this.kgbUser = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbUser = new Krypton.Toolkit.KryptonTextBox();
            this.btnSelectUser = new Krypton.Toolkit.ButtonSpecAny();
            this.btnRemoveUser = new Krypton.Toolkit.ButtonSpecAny();
            this.kgbCashType = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbCashType = new Krypton.Toolkit.KryptonComboBox();
            this.kgbPrintDevice = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbPrintDevice = new Krypton.Toolkit.KryptonComboBox();
            this.kgbNote = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbNote = new Krypton.Toolkit.KryptonTextBox();
            this.buttonSpecAny3 = new Krypton.Toolkit.ButtonSpecAny();
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.kbSave = new Krypton.Toolkit.KryptonButton();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.kgbDateOperation = new Krypton.Toolkit.KryptonGroupBox();
            this.kdtpDateOperation = new Krypton.Toolkit.KryptonDateTimePicker();
            this.tlpCenter = new System.Windows.Forms.TableLayoutPanel();
            this.kgbMain = new Krypton.Toolkit.KryptonGroupBox();
            this.kgbPay = new Krypton.Toolkit.KryptonGroupBox();
            this.tlpPay = new System.Windows.Forms.TableLayoutPanel();
            this.kcbPaymentType = new Krypton.Toolkit.KryptonComboBox();
            this.ktbPaySum = new Krypton.Toolkit.KryptonTextBox();
            this.kgbBankComission = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbBankComission = new Krypton.Toolkit.KryptonTextBox();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDocIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDocIn.Panel)).BeginInit();
            this.kgbDocIn.Panel.SuspendLayout();
            this.kgbDocIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbVatGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbVatGroup.Panel)).BeginInit();
            this.kgbVatGroup.Panel.SuspendLayout();
            this.kgbVatGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbVatGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbObject.Panel)).BeginInit();
            this.kgbObject.Panel.SuspendLayout();
            this.kgbObject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperationType.Panel)).BeginInit();
            this.kgbOperationType.Panel.SuspendLayout();
            this.kgbOperationType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbOperationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPartner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPartner.Panel)).BeginInit();
            this.kgbPartner.Panel.SuspendLayout();
            this.kgbPartner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbUser.Panel)).BeginInit();
            this.kgbUser.Panel.SuspendLayout();
            this.kgbUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbCashType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbCashType.Panel)).BeginInit();
            this.kgbCashType.Panel.SuspendLayout();
            this.kgbCashType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbCashType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPrintDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPrintDevice.Panel)).BeginInit();
            this.kgbPrintDevice.Panel.SuspendLayout();
            this.kgbPrintDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbPrintDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbNote.Panel)).BeginInit();
            this.kgbNote.Panel.SuspendLayout();
            this.kgbNote.SuspendLayout();
            this.tlpForm.SuspendLayout();
            this.flpTop.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDateOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDateOperation.Panel)).BeginInit();
            this.kgbDateOperation.Panel.SuspendLayout();
            this.kgbDateOperation.SuspendLayout();
            this.tlpCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).BeginInit();
            this.kgbMain.Panel.SuspendLayout();
            this.kgbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPay.Panel)).BeginInit();
            this.kgbPay.Panel.SuspendLayout();
            this.kgbPay.SuspendLayout();
            this.tlpPay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbPaymentType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbBankComission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbBankComission.Panel)).BeginInit();
            this.kgbBankComission.Panel.SuspendLayout();
            this.kgbBankComission.SuspendLayout();
            this.SuspendLayout();
            // 
            // chbPrintOrders
            // 
            this.tlpPay.SetColumnSpan(this.chbPrintOrders, 2);
            this.chbPrintOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbPrintOrders.Location = new System.Drawing.Point(2, 144);
            this.chbPrintOrders.Margin = new System.Windows.Forms.Padding(2);
            this.chbPrintOrders.Name = "chbPrintOrders";
            this.chbPrintOrders.Size = new System.Drawing.Size(226, 16);
            this.chbPrintOrders.TabIndex = 15;
            this.chbPrintOrders.Text = "Печать кассового ордера";
            this.chbPrintOrders.UseVisualStyleBackColor = true;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.Controls.Add(this.kgbDocIn, 0, 2);
            this.tlpMain.Controls.Add(this.kgbVatGroup, 3, 2);
            this.tlpMain.Controls.Add(this.kgbObject, 0, 1);
            this.tlpMain.Controls.Add(this.kgbOperationType, 2, 0);
            this.tlpMain.Controls.Add(this.kgbPartner, 0, 0);
            this.tlpMain.Controls.Add(this.kgbUser, 2, 1);
            this.tlpMain.Controls.Add(this.kgbCashType, 3, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(528, 169);
            this.tlpMain.TabIndex = 23;
            // 
            // kgbDocIn
            // 
            this.tlpMain.SetColumnSpan(this.kgbDocIn, 3);
            this.kgbDocIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbDocIn.Location = new System.Drawing.Point(3, 115);
            this.kgbDocIn.Panel.Controls.Add(this.ktbDocUdost);
            this.kgbDocIn.Size = new System.Drawing.Size(390, 50);
            this.kgbDocIn.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbDocIn.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbDocIn.TabIndex = 27;
            this.kgbDocIn.Values.Heading = "Документ основание";
            // 
            // ktbDocUdost
            // 
            this.ktbDocUdost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbDocUdost.Location = new System.Drawing.Point(0, 0);
            this.ktbDocUdost.Name = "ktbDocUdost";
            this.ktbDocUdost.Size = new System.Drawing.Size(386, 21);
            this.ktbDocUdost.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbDocUdost.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbDocUdost.TabIndex = 22;
            // 
            // kgbVatGroup
            // 
            this.kgbVatGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbVatGroup.Location = new System.Drawing.Point(399, 115);
            this.kgbVatGroup.Panel.Controls.Add(this.kcbVatGroup);
            this.kgbVatGroup.Size = new System.Drawing.Size(126, 50);
            this.kgbVatGroup.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbVatGroup.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbVatGroup.TabIndex = 28;
            this.kgbVatGroup.Values.Heading = "Группа НДС";
            // 
            // kcbVatGroup
            // 
            this.kcbVatGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbVatGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbVatGroup.DropDownWidth = 171;
            this.kcbVatGroup.IntegralHeight = false;
            this.kcbVatGroup.Location = new System.Drawing.Point(0, 0);
            this.kcbVatGroup.Name = "kcbVatGroup";
            this.kcbVatGroup.Size = new System.Drawing.Size(122, 29);
            this.kcbVatGroup.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbVatGroup.StateCommon.ComboBox.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcbVatGroup.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbVatGroup.TabIndex = 0;
            // 
            // kgbObject
            // 
            this.tlpMain.SetColumnSpan(this.kgbObject, 2);
            this.kgbObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbObject.Location = new System.Drawing.Point(3, 59);
            this.kgbObject.Panel.Controls.Add(this.kcbObject);
            this.kgbObject.Size = new System.Drawing.Size(258, 50);
            this.kgbObject.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbObject.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbObject.TabIndex = 29;
            this.kgbObject.Values.Heading = "Объект";
            // 
            // kcbObject
            // 
            this.kcbObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbObject.DropDownWidth = 261;
            this.kcbObject.IntegralHeight = false;
            this.kcbObject.Location = new System.Drawing.Point(0, 0);
            this.kcbObject.Name = "kcbObject";
            this.kcbObject.Size = new System.Drawing.Size(254, 29);
            this.kcbObject.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbObject.StateCommon.ComboBox.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcbObject.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbObject.TabIndex = 26;
            // 
            // kgbOperationType
            // 
            this.kgbOperationType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbOperationType.Location = new System.Drawing.Point(267, 3);
            this.kgbOperationType.Panel.Controls.Add(this.kcbOperationType);
            this.kgbOperationType.Size = new System.Drawing.Size(126, 50);
            this.kgbOperationType.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbOperationType.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbOperationType.TabIndex = 30;
            this.kgbOperationType.Values.Heading = "Тип";
            // 
            // kcbOperationType
            // 
            this.kcbOperationType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbOperationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbOperationType.DropDownWidth = 261;
            this.kcbOperationType.IntegralHeight = false;
            this.kcbOperationType.Location = new System.Drawing.Point(0, 0);
            this.kcbOperationType.Name = "kcbOperationType";
            this.kcbOperationType.Size = new System.Drawing.Size(122, 29);
            this.kcbOperationType.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbOperationType.StateCommon.ComboBox.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcbOperationType.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbOperationType.TabIndex = 26;
            this.kcbOperationType.SelectedIndexChanged += new System.EventHandler(this.cbOperationType_SelectedIndexChanged);
            // 
            // kgbPartner
            // 
            this.tlpMain.SetColumnSpan(this.kgbPartner, 2);
            this.kgbPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbPartner.Location = new System.Drawing.Point(3, 3);
            this.kgbPartner.Panel.Controls.Add(this.ktbPartner);
            this.kgbPartner.Size = new System.Drawing.Size(258, 50);
            this.kgbPartner.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbPartner.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbPartner.TabIndex = 26;
            this.kgbPartner.Values.Heading = "Партнёр";
            // 
            // ktbPartner
            // 
            this.ktbPartner.ButtonSpecs.Add(this.btnSelectPartner);
            this.ktbPartner.ButtonSpecs.Add(this.btnRemovePartner);
            this.ktbPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbPartner.Location = new System.Drawing.Point(0, 0);
            this.ktbPartner.Name = "ktbPartner";
            this.ktbPartner.Size = new System.Drawing.Size(254, 22);
            this.ktbPartner.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbPartner.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbPartner.TabIndex = 28;
            // 
            // btnSelectPartner
            // 
            this.btnSelectPartner.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnSelectPartner.Orientation = Krypton.Toolkit.PaletteButtonOrientation.FixedTop;
            this.btnSelectPartner.Text = "...";
            this.btnSelectPartner.UniqueName = "3b9b9eee836c47988487105bed0c1022";
            this.btnSelectPartner.Click += new System.EventHandler(this.btnSelectPartner_Click);
            // 
            // btnRemovePartner
            // 
            this.btnRemovePartner.Image = ((System.Drawing.Image)(resources.GetObject("btnRemovePartner.Image")));
            this.btnRemovePartner.Orientation = Krypton.Toolkit.PaletteButtonOrientation.FixedTop;
            this.btnRemovePartner.UniqueName = "3b9fc24835644240b7ace573973997e6";
            this.btnRemovePartner.Click += new System.EventHandler(this.btnRemovePartner_Click);
            // 
            // kgbUser
            // 
            this.tlpMain.SetColumnSpan(this.kgbUser, 2);
            this.kgbUser.Location = new System.Drawing.Point(267, 59);
            this.kgbUser.Panel.Controls.Add(this.ktbUser);
            this.kgbUser.Size = new System.Drawing.Size(258, 50);
            this.kgbUser.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbUser.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbUser.TabIndex = 26;
            this.kgbUser.Values.Heading = "Пользователь";
            // 
            // ktbUser
            // 
            this.ktbUser.ButtonSpecs.Add(this.btnSelectUser);
            this.ktbUser.ButtonSpecs.Add(this.btnRemoveUser);
            this.ktbUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbUser.Location = new System.Drawing.Point(0, 0);
            this.ktbUser.Name = "ktbUser";
            this.ktbUser.Size = new System.Drawing.Size(254, 22);
            this.ktbUser.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbUser.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbUser.TabIndex = 27;
            // 
            // btnSelectUser
            // 
            this.btnSelectUser.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnSelectUser.Orientation = Krypton.Toolkit.PaletteButtonOrientation.FixedTop;
            this.btnSelectUser.Text = "...";
            this.btnSelectUser.UniqueName = "3b9b9eee836c47988487105bed0c1022";
            this.btnSelectUser.Click += new System.EventHandler(this.btnSelectUser_Click);
            // 
            // btnRemoveUser
            // 
            this.btnRemoveUser.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveUser.Image")));
            this.btnRemoveUser.Orientation = Krypton.Toolkit.PaletteButtonOrientation.FixedTop;
            this.btnRemoveUser.UniqueName = "3b9fc24835644240b7ace573973997e6";
            this.btnRemoveUser.Click += new System.EventHandler(this.btnRemoveUser_Click);
            // 
            // kgbCashType
            // 
            this.kgbCashType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbCashType.Location = new System.Drawing.Point(399, 3);
            this.kgbCashType.Panel.Controls.Add(this.kcbCashType);
            this.kgbCashType.Size = new System.Drawing.Size(126, 50);
            this.kgbCashType.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbCashType.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbCashType.TabIndex = 31;
            this.kgbCashType.Values.Heading = "Вид операции";
            // 
            // kcbCashType
            // 
            this.kcbCashType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbCashType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbCashType.DropDownWidth = 134;
            this.kcbCashType.IntegralHeight = false;
            this.kcbCashType.Location = new System.Drawing.Point(0, 0);
            this.kcbCashType.Name = "kcbCashType";
            this.kcbCashType.Size = new System.Drawing.Size(122, 29);
            this.kcbCashType.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbCashType.StateCommon.ComboBox.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcbCashType.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbCashType.TabIndex = 0;
            // 
            // kgbPrintDevice
            // 
            this.tlpPay.SetColumnSpan(this.kgbPrintDevice, 2);
            this.kgbPrintDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbPrintDevice.Location = new System.Drawing.Point(3, 89);
            this.kgbPrintDevice.Panel.Controls.Add(this.kcbPrintDevice);
            this.kgbPrintDevice.Size = new System.Drawing.Size(224, 50);
            this.kgbPrintDevice.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbPrintDevice.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbPrintDevice.TabIndex = 23;
            this.kgbPrintDevice.Values.Heading = "Печать на";
            // 
            // kcbPrintDevice
            // 
            this.kcbPrintDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbPrintDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbPrintDevice.DropDownWidth = 175;
            this.kcbPrintDevice.IntegralHeight = false;
            this.kcbPrintDevice.Location = new System.Drawing.Point(0, 0);
            this.kcbPrintDevice.Name = "kcbPrintDevice";
            this.kcbPrintDevice.Size = new System.Drawing.Size(220, 29);
            this.kcbPrintDevice.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbPrintDevice.StateCommon.ComboBox.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcbPrintDevice.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbPrintDevice.TabIndex = 0;
            // 
            // kgbNote
            // 
            this.kgbNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbNote.Location = new System.Drawing.Point(3, 3);
            this.kgbNote.Panel.Controls.Add(this.ktbNote);
            this.kgbNote.Size = new System.Drawing.Size(532, 50);
            this.kgbNote.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbNote.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbNote.TabIndex = 28;
            this.kgbNote.Values.Heading = "Примечание";
            // 
            // ktbNote
            // 
            this.ktbNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbNote.Location = new System.Drawing.Point(0, 0);
            this.ktbNote.Name = "ktbNote";
            this.ktbNote.Size = new System.Drawing.Size(528, 21);
            this.ktbNote.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbNote.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbNote.TabIndex = 0;
            // 
            // buttonSpecAny3
            // 
            this.buttonSpecAny3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.buttonSpecAny3.Orientation = Krypton.Toolkit.PaletteButtonOrientation.FixedTop;
            this.buttonSpecAny3.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.buttonSpecAny3.Text = "...";
            this.buttonSpecAny3.UniqueName = "3b9b9eee836c47988487105bed0c1022";
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.flpTop, 0, 0);
            this.tlpForm.Controls.Add(this.tlpBottom, 0, 2);
            this.tlpForm.Controls.Add(this.tlpCenter, 0, 1);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(3, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 3;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpForm.Size = new System.Drawing.Size(778, 302);
            this.tlpForm.TabIndex = 24;
            // 
            // flpTop
            // 
            this.flpTop.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.SetColumnSpan(this.flpTop, 2);
            this.flpTop.Controls.Add(this.kbSave);
            this.flpTop.Controls.Add(this.kbClose);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Margin = new System.Windows.Forms.Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(778, 50);
            this.flpTop.TabIndex = 58;
            // 
            // kbSave
            // 
            this.kbSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbSave.Location = new System.Drawing.Point(3, 3);
            this.kbSave.Name = "kbSave";
            this.kbSave.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbSave.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbSave.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSave.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSave.Size = new System.Drawing.Size(200, 44);
            this.kbSave.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbSave.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbSave.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSave.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSave.StateCommon.Border.Rounding = 20F;
            this.kbSave.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbSave.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSave.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSave.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbSave.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbSave.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSave.StateTracking.Border.Rounding = 20F;
            this.kbSave.TabIndex = 21;
            this.kbSave.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbSave.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSave.Values.Image")));
            this.kbSave.Values.Text = "Создать и закрыть";
            this.kbSave.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // kbClose
            // 
            this.kbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.kbClose.Location = new System.Drawing.Point(209, 3);
            this.kbClose.Name = "kbClose";
            this.kbClose.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.OverrideDefault.Border.Rounding = 20F;
            this.kbClose.Size = new System.Drawing.Size(94, 44);
            this.kbClose.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateCommon.Border.Rounding = 20F;
            this.kbClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateTracking.Border.Color1 = System.Drawing.Color.Firebrick;
            this.kbClose.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateTracking.Border.Rounding = 20F;
            this.kbClose.TabIndex = 22;
            this.kbClose.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbClose.Values.Text = "Закрыть";
            // 
            // tlpBottom
            // 
            this.tlpBottom.ColumnCount = 2;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tlpBottom.Controls.Add(this.kgbNote, 0, 0);
            this.tlpBottom.Controls.Add(this.kgbDateOperation, 1, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBottom.Location = new System.Drawing.Point(0, 246);
            this.tlpBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Size = new System.Drawing.Size(778, 56);
            this.tlpBottom.TabIndex = 60;
            // 
            // kgbDateOperation
            // 
            this.kgbDateOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbDateOperation.Location = new System.Drawing.Point(541, 3);
            this.kgbDateOperation.Panel.Controls.Add(this.kdtpDateOperation);
            this.kgbDateOperation.Size = new System.Drawing.Size(234, 50);
            this.kgbDateOperation.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbDateOperation.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbDateOperation.TabIndex = 29;
            this.kgbDateOperation.Values.Heading = "Дата операции";
            // 
            // kdtpDateOperation
            // 
            this.kdtpDateOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdtpDateOperation.Location = new System.Drawing.Point(0, 0);
            this.kdtpDateOperation.Name = "kdtpDateOperation";
            this.kdtpDateOperation.Size = new System.Drawing.Size(230, 29);
            this.kdtpDateOperation.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kdtpDateOperation.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kdtpDateOperation.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kdtpDateOperation.TabIndex = 0;
            // 
            // tlpCenter
            // 
            this.tlpCenter.ColumnCount = 2;
            this.tlpCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tlpCenter.Controls.Add(this.kgbMain, 0, 0);
            this.tlpCenter.Controls.Add(this.kgbPay, 1, 0);
            this.tlpCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCenter.Location = new System.Drawing.Point(0, 50);
            this.tlpCenter.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCenter.Name = "tlpCenter";
            this.tlpCenter.RowCount = 1;
            this.tlpCenter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCenter.Size = new System.Drawing.Size(778, 196);
            this.tlpCenter.TabIndex = 61;
            // 
            // kgbMain
            // 
            this.kgbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbMain.Location = new System.Drawing.Point(3, 3);
            this.kgbMain.Panel.Controls.Add(this.tlpMain);
            this.kgbMain.Size = new System.Drawing.Size(532, 190);
            this.kgbMain.StateCommon.Back.Color1 = System.Drawing.Color.Snow;
            this.kgbMain.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbMain.TabIndex = 59;
            this.kgbMain.Values.Heading = "Общие";
            // 
            // kgbPay
            // 
            this.kgbPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbPay.Location = new System.Drawing.Point(541, 3);
            this.kgbPay.Panel.Controls.Add(this.tlpPay);
            this.kgbPay.Size = new System.Drawing.Size(234, 190);
            this.kgbPay.StateCommon.Back.Color1 = System.Drawing.Color.Snow;
            this.kgbPay.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbPay.TabIndex = 60;
            this.kgbPay.Values.Heading = "Оплата";
            // 
            // tlpPay
            // 
            this.tlpPay.ColumnCount = 2;
            this.tlpPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tlpPay.Controls.Add(this.kcbPaymentType, 1, 0);
            this.tlpPay.Controls.Add(this.kgbPrintDevice, 0, 2);
            this.tlpPay.Controls.Add(this.ktbPaySum, 0, 0);
            this.tlpPay.Controls.Add(this.chbPrintOrders, 0, 3);
            this.tlpPay.Controls.Add(this.kgbBankComission, 0, 1);
            this.tlpPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPay.Location = new System.Drawing.Point(0, 0);
            this.tlpPay.Name = "tlpPay";
            this.tlpPay.RowCount = 5;
            this.tlpPay.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpPay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpPay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPay.Size = new System.Drawing.Size(230, 169);
            this.tlpPay.TabIndex = 26;
            // 
            // kcbPaymentType
            // 
            this.kcbPaymentType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbPaymentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbPaymentType.DropDownWidth = 119;
            this.kcbPaymentType.IntegralHeight = false;
            this.kcbPaymentType.Location = new System.Drawing.Point(83, 3);
            this.kcbPaymentType.Name = "kcbPaymentType";
            this.kcbPaymentType.Size = new System.Drawing.Size(144, 24);
            this.kcbPaymentType.StateCommon.ComboBox.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcbPaymentType.StateCommon.ComboBox.Border.Rounding = 4F;
            this.kcbPaymentType.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kcbPaymentType.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbPaymentType.TabIndex = 0;
            this.kcbPaymentType.SelectedValueChanged += new System.EventHandler(this.cbPaymentType_SelectedValueChanged);
            // 
            // ktbPaySum
            // 
            this.ktbPaySum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbPaySum.Location = new System.Drawing.Point(3, 3);
            this.ktbPaySum.Name = "ktbPaySum";
            this.ktbPaySum.Size = new System.Drawing.Size(74, 22);
            this.ktbPaySum.StateCommon.Border.Rounding = 4F;
            this.ktbPaySum.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbPaySum.StateCommon.Content.Padding = new System.Windows.Forms.Padding(1);
            this.ktbPaySum.TabIndex = 1;
            this.ktbPaySum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPaySum_KeyPress);
            // 
            // kgbBankComission
            // 
            this.tlpPay.SetColumnSpan(this.kgbBankComission, 2);
            this.kgbBankComission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbBankComission.Location = new System.Drawing.Point(3, 33);
            this.kgbBankComission.Panel.Controls.Add(this.ktbBankComission);
            this.kgbBankComission.Size = new System.Drawing.Size(224, 50);
            this.kgbBankComission.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbBankComission.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbBankComission.TabIndex = 25;
            this.kgbBankComission.Values.Heading = "Комиссия банка";
            // 
            // ktbBankComission
            // 
            this.ktbBankComission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbBankComission.Location = new System.Drawing.Point(0, 0);
            this.ktbBankComission.Name = "ktbBankComission";
            this.ktbBankComission.Size = new System.Drawing.Size(220, 21);
            this.ktbBankComission.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbBankComission.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbBankComission.TabIndex = 0;
            this.ktbBankComission.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPaySum_KeyPress);
            // 
            // fAddCashRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 305);
            this.Controls.Add(this.tlpForm);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fAddCashRecord";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добавить запись";
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbDocIn.Panel)).EndInit();
            this.kgbDocIn.Panel.ResumeLayout(false);
            this.kgbDocIn.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDocIn)).EndInit();
            this.kgbDocIn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbVatGroup.Panel)).EndInit();
            this.kgbVatGroup.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbVatGroup)).EndInit();
            this.kgbVatGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbVatGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbObject.Panel)).EndInit();
            this.kgbObject.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbObject)).EndInit();
            this.kgbObject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperationType.Panel)).EndInit();
            this.kgbOperationType.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperationType)).EndInit();
            this.kgbOperationType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbOperationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPartner.Panel)).EndInit();
            this.kgbPartner.Panel.ResumeLayout(false);
            this.kgbPartner.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPartner)).EndInit();
            this.kgbPartner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbUser.Panel)).EndInit();
            this.kgbUser.Panel.ResumeLayout(false);
            this.kgbUser.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbUser)).EndInit();
            this.kgbUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbCashType.Panel)).EndInit();
            this.kgbCashType.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbCashType)).EndInit();
            this.kgbCashType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbCashType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPrintDevice.Panel)).EndInit();
            this.kgbPrintDevice.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbPrintDevice)).EndInit();
            this.kgbPrintDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbPrintDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbNote.Panel)).EndInit();
            this.kgbNote.Panel.ResumeLayout(false);
            this.kgbNote.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbNote)).EndInit();
            this.kgbNote.ResumeLayout(false);
            this.tlpForm.ResumeLayout(false);
            this.flpTop.ResumeLayout(false);
            this.tlpBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbDateOperation.Panel)).EndInit();
            this.kgbDateOperation.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbDateOperation)).EndInit();
            this.kgbDateOperation.ResumeLayout(false);
            this.tlpCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).EndInit();
            this.kgbMain.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain)).EndInit();
            this.kgbMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbPay.Panel)).EndInit();
            this.kgbPay.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbPay)).EndInit();
            this.kgbPay.ResumeLayout(false);
            this.tlpPay.ResumeLayout(false);
            this.tlpPay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbPaymentType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbBankComission.Panel)).EndInit();
            this.kgbBankComission.Panel.ResumeLayout(false);
            this.kgbBankComission.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbBankComission)).EndInit();
            this.kgbBankComission.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null unless the designer adds components, so Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its caption is rewritten by cbOperationType_SelectedIndexChanged, and btnOK_Click passes
        /// its Checked state back.
        /// </summary>
        private System.Windows.Forms.CheckBox chbPrintOrders;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private Krypton.Toolkit.ButtonSpecAny buttonSpecAny3;
        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton kbSave;
        private Krypton.Toolkit.KryptonButton kbClose;
        private Krypton.Toolkit.KryptonGroupBox kgbMain;
        private Krypton.Toolkit.KryptonGroupBox kgbDocIn;
        private Krypton.Toolkit.KryptonTextBox ktbDocUdost;
        private Krypton.Toolkit.KryptonGroupBox kgbNote;
        private Krypton.Toolkit.KryptonTextBox ktbNote;
        /// <summary>
        /// Shown by the constructor when Country is 0 and by the expense branch of the
        /// operation-type handler, and hidden by the constructor otherwise.
        /// </summary>
        private Krypton.Toolkit.KryptonGroupBox kgbVatGroup;
        private Krypton.Toolkit.KryptonComboBox kcbVatGroup;
        /// <summary>
        /// Enabled only while the operation type is an expense. The constructor and the handler
        /// control whether it is visible.
        /// </summary>
        private Krypton.Toolkit.KryptonGroupBox kgbPrintDevice;
        private System.Windows.Forms.TableLayoutPanel tlpBottom;
        private Krypton.Toolkit.KryptonGroupBox kgbDateOperation;
        private Krypton.Toolkit.KryptonDateTimePicker kdtpDateOperation;
        private Krypton.Toolkit.KryptonGroupBox kgbObject;
        private Krypton.Toolkit.KryptonComboBox kcbObject;
        private Krypton.Toolkit.KryptonGroupBox kgbOperationType;
        private Krypton.Toolkit.KryptonComboBox kcbOperationType;
        private Krypton.Toolkit.KryptonGroupBox kgbPartner;
        private Krypton.Toolkit.KryptonTextBox ktbPartner;
        private Krypton.Toolkit.ButtonSpecAny btnSelectPartner;
        private Krypton.Toolkit.ButtonSpecAny btnRemovePartner;
        private Krypton.Toolkit.KryptonGroupBox kgbUser;
        private Krypton.Toolkit.KryptonTextBox ktbUser;
        private Krypton.Toolkit.ButtonSpecAny btnSelectUser;
        private Krypton.Toolkit.ButtonSpecAny btnRemoveUser;
        private System.Windows.Forms.TableLayoutPanel tlpCenter;
        private Krypton.Toolkit.KryptonGroupBox kgbPay;
        private Krypton.Toolkit.KryptonGroupBox kgbCashType;
        private Krypton.Toolkit.KryptonComboBox kcbCashType;
        private System.Windows.Forms.TableLayoutPanel tlpPay;
        /// <summary>
        /// Bound only when Country is 0, with the "do not print" entry at index 0. Otherwise its
        /// SelectedValue stays null.
        /// </summary>
        private Krypton.Toolkit.KryptonComboBox kcbPrintDevice;
        private Krypton.Toolkit.KryptonTextBox ktbPaySum;
        /// <summary>
        /// Bound to the caller's BsPayTypes. Its SelectedIndex alone decides whether the bank
        /// commission group is shown.
        /// </summary>
        private Krypton.Toolkit.KryptonComboBox kcbPaymentType;
        /// <summary>
        /// Its visibility is the only signal btnOK_Click uses to pass a bank commission back.
        /// </summary>
        private Krypton.Toolkit.KryptonGroupBox kgbBankComission;
        /// <summary>
        /// Shares tbPaySum_KeyPress with the amount box, so it accepts only digits and one decimal
        /// separator.
        /// </summary>
        private Krypton.Toolkit.KryptonTextBox ktbBankComission;
    }
}
