/*
 * Collects the data for an expense receipt and writes it into the OperationData given to the
 * constructor. Load binds VAT groups and active fiscal printers to the two combo boxes. The
 * partner and document buttons open dialogs whose choices go straight into opData, so they stay
 * there even if the form is then cancelled. Either payment button adds one one-unit line priced at
 * the entered sum, sets a single payment of that sum and closes with OK; the caller then reads
 * opData and the public device field.
 */
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.UI.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace LormeVan.UI
{
    public partial class FReceiptExpense : Form
    {
        private readonly OperationData opData;
        /// <summary>
        /// Set by kbSave_Click to the printer picked in kcbPrintDevice, matched back by GUID.
        /// </summary>
        public Devices_v2 device;


        public FReceiptExpense(OperationData opData)
        {
            this.opData = opData;
            InitializeComponent();
            // The designer has already created the keyboard, so the font can only be set after
            // InitializeComponent.
            teltaRexKeyboard.KeyboardFont = ConvertString.GetFont(CurrentSettings_v2.KeyboardFont);
        }
        /// <summary>
        /// Shared by the cash and card buttons; the payment type comes from the sender's Tag, which
        /// the designer sets to "1" for cash and "3" for card.
        /// </summary>
        private void kbSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a non-blank note is required here; the document number may stay empty.
                if (string.IsNullOrWhiteSpace(ktbNote.Text)) { AppLogs.ShowInfo("Укажите документ-основание для печати чека."); return; }
                device = Devices_v2.AllDevices.FirstOrDefault(d => d.GUID == kcbPrintDevice.SelectedValue.ToString());
                // With no matching device the form stays open and opData is left unchanged.
                if (device == null) { return; }

                var good = new Operation();
                good.Good = new Good_v3()
                {
                    DisplayName = ktbDocument.Text,
                    PrintName = ktbDocument.Text,
                    PriceOut = (ktbTotal.Text).ToDecimal(),
                    Quantity = 1,
                    VAT = TeltaRexData.VATs.FirstOrDefault(v => v.ID == kcbVatGroup.SelectedValue.ToInt()),
                    VatGroupID = kcbVatGroup.SelectedValue.ToInt(),
                    MeasureMain = "шт.",
                    MeasureAdv = "шт.",
                    Ratio = 1,
                    Property = new GoodProperty_v3() { GoodFPID = 12, TaxSystem = device.TaxSystem },
                    TypeID = 1                    
                };

                // The operation line shows the note text, while its Good carries the document
                // number as its name.
                good.DisplayName = ktbNote.Text;
                good.PrintName = ktbNote.Text;
                good.PriceOut = (ktbTotal.Text).ToDecimal();
                good.PriceOutNotEdit = (ktbTotal.Text).ToDecimal();
                good.VatOutGroup = good.Good.VAT;
                good.Quantity = 1;
                // opData.IsNotPrintGood is passed by ref, so this call may change it.
                ReceiptPrintItem.Add(opData, good, ref opData.IsNotPrintGood);
                opData.Total((ktbTotal.Text).ToDecimal());


                // Replaces any earlier payments with exactly one whose sum equals the entered
                // total.
                opData.Payments = new List<Payment_v2>
                {
                    new Payment_v2
                    {
                        PayType = ((KryptonButton)sender).Tag.ToInt(),
                        PaySum = (ktbTotal.Text).ToDecimal(),
                        SumDefault =  (ktbTotal.Text).ToDecimal()
                    }
                };

                // This runs only when every step above succeeded; any exception is logged and the
                // form stays open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex) { AppLogs.MessageLog(ex, "Method [FReceiptExpense.kbSave_Click]"); }
        }

        private void kbClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        private void FReceiptExpense_Load(object sender, EventArgs e)
        {
            // Runs before TeltaRexData.VATs is bound to the combo box.
            VAT.GetAll();
            kcbVatGroup.DisplayMember = "DisplayName";
            kcbVatGroup.ValueMember = "ID";
            kcbVatGroup.DataSource = TeltaRexData.VATs;                        
            // Only fiscal printers whose Status is true are offered; ValueMember is GUID, which
            // kbSave_Click looks up in AllDevices again.
            var devices = Devices_v2.AllDevices.Where(d => d.GroupID == EDeviceType.FiscalPrinter && d.Status).ToList();
            kcbPrintDevice.DisplayMember = "Name";
            kcbPrintDevice.ValueMember = "GUID";
            kcbPrintDevice.DataSource = devices;
        }
        private void kbSelectPartner_Click(object sender, EventArgs e)
        {
            using (FDictionary _select = new FDictionary("", "")
            {
                TypeData = 3,
                TypeChange = 5,
                TypeOperation = opData.TypeOperation
            })
            {
                if (_select.ShowDialog(this) != DialogResult.OK) { return; }
                // Takes the first selected item only; a cancel or an empty selection leaves the
                // partner unchanged.
                if (_select.selectedItems == null || _select.selectedItems.Count == 0) { return; }
                opData.Partner = _select.selectedItems[0] as Partner_v3;
                ktbPartner.Text = _select.selectedItems[0].DisplayName;
            }
        }
        private void bsaClearPartner_Click(object sender, EventArgs e)
        {
            opData.Partner = null;
            ktbPartner.Clear();
        }
        private void kbSelectDoc_Click(object sender, EventArgs e)
        {
            using (FDocuments _form = new FDocuments(new DataSet(), EDocOpen.OpenOpData, this))
            {
                if (_form.ShowDialog(this) != DialogResult.OK) { return; }
                ktbDocument.Text = _form.selectedDocument.DocNumber.ToString();
                // An existing note is kept. Only a blank note is filled from the document's number
                // and operation type name.
                ktbNote.Text = string.IsNullOrWhiteSpace(ktbNote.Text) ? $"На основании документа №{_form.selectedDocument.DocNumber} ({_form.selectedDocument.OperTypeName})" : ktbNote.Text;
                opData.CurrentDoc = _form.selectedDocument.DocNumber;
                opData.TypeOperation = (int)_form.selectedDocument.OperType;
                opData.Partner = _form.selectedDocument.Partner;
                ktbPartner.Text = _form.selectedDocument.Partner?.DisplayName;
                // With a partner, its name is appended; for example, note "Refund" with partner
                // "Acme" gives "Refund (Acme)".
                opData.Note = opData.Partner == null ? ktbNote.Text : ktbNote.Text + $" ({opData.Partner.DisplayName})";
            }
        }
    }
}
