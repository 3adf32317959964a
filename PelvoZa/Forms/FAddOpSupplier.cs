using LormeVan.BusinesLogic;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PelvoZa
{
    /// <summary>
    /// Операция закупки (приход или возврат поставщику) для ручного ввода декларации. Правит переданную операцию по кнопке OK;
    /// выбранные индексы объекта, поставщика, производителя и кода остаются в полях для следующего вызова.
    /// </summary>
    public class FAddOpSupplier : Form
    {
        public int indexObject;
        public int indexSupplier;
        public int indexProducer;
        public int indexCodeAP;

        private readonly OperationPurchase operation;
        private readonly OrganizationAlco organization;
        private ComboBox cbObject;
        private ComboBox cbSupplier;
        private ComboBox cbProducer;
        private ComboBox cbCodeAP;
        private ComboBox cbOpertype;
        private DateTimePicker dtpDate;
        private TextBox tbPurchNumb;
        private TextBox tbDocNumber;
        private NumericUpDown nudQuantity;

        public FAddOpSupplier(OperationPurchase operation, OrganizationAlco organization, int indexObject, int indexSupplier, int indexProducer, int indexCodeAP, bool isUpdate = false)
        {
            this.operation = operation;
            this.organization = organization;
            InitializeComponent();

            cbObject.DataSource = organization.Objects.ToList();
            cbObject.DisplayMember = nameof(ObjectAlco.DisplayName);
            cbSupplier.DataSource = organization.SupplierList.ToList();
            cbSupplier.DisplayMember = nameof(Partner_v3.DisplayName);
            cbProducer.DataSource = organization.ProducerList.ToList();
            cbProducer.DisplayMember = nameof(Partner_v3.DisplayName);
            cbCodeAP.DataSource = AlcoCodes.Get(organization);
            cbOpertype.Items.AddRange(new object[] { "Приход", "Возврат" });

            if (isUpdate)
            {
                // При правке выбор берется из самой операции
                indexObject = organization.Objects.ToList().FindIndex(x => x.ID == operation.ObID);
                indexSupplier = organization.SupplierList.ToList().FindIndex(x => x.ID == operation.PurchID);
                indexProducer = organization.ProducerList.ToList().FindIndex(x => x.ID == operation.ProdID);
                indexCodeAP = ((System.Collections.Generic.List<string>)cbCodeAP.DataSource).IndexOf(operation.CodeAP);
            }
            cbObject.SelectedIndex = AlcoCodes.Index(indexObject, cbObject.Items.Count);
            cbSupplier.SelectedIndex = AlcoCodes.Index(indexSupplier, cbSupplier.Items.Count);
            cbProducer.SelectedIndex = AlcoCodes.Index(indexProducer, cbProducer.Items.Count);
            cbCodeAP.SelectedIndex = AlcoCodes.Index(indexCodeAP, cbCodeAP.Items.Count);
            cbOpertype.SelectedIndex = operation.Opertype == 39 ? 1 : 0;
            dtpDate.Value = operation.PurcDate == default(DateTime) ? DateTime.Now : operation.PurcDate;
            tbPurchNumb.Text = operation.PurchNumb;
            tbDocNumber.Text = operation.DocNumber;
            nudQuantity.Value = operation.Quantity;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!(cbObject.SelectedItem is ObjectAlco ob) || !(cbSupplier.SelectedItem is Partner_v3 supplier)
                || !(cbProducer.SelectedItem is Partner_v3 producer) || cbCodeAP.SelectedItem == null)
            {
                AppLogs.MessageLog("Выберите объект, поставщика, производителя и код продукции.", ELogStatus.Information, true);
                return;
            }

            operation.ObID = ob.ID;
            operation.ObDisplayName = ob.DisplayName;
            operation.PurchID = supplier.ID;
            operation.PurchName = supplier.DisplayName;
            operation.PurchINN = supplier.IdentityNumber;
            operation.PurchKPP = supplier.TaxNumber;
            operation.ProdID = producer.ID;
            operation.ProdName = producer.DisplayName;
            operation.ProdINN = producer.IdentityNumber;
            operation.ProdKPP = producer.TaxNumber;
            operation.CodeAP = cbCodeAP.SelectedItem.ToString();
            operation.Opertype = cbOpertype.SelectedIndex == 1 ? 39 : 1;
            operation.OpertypeText = cbOpertype.Text;
            operation.PurcDate = dtpDate.Value.Date;
            operation.PurchNumb = tbPurchNumb.Text.Trim();
            operation.DocNumber = tbDocNumber.Text.Trim();
            operation.Quantity = nudQuantity.Value;

            indexObject = cbObject.SelectedIndex;
            indexSupplier = cbSupplier.SelectedIndex;
            indexProducer = cbProducer.SelectedIndex;
            indexCodeAP = cbCodeAP.SelectedIndex;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            cbObject = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            cbSupplier = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            cbProducer = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            cbCodeAP = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            cbOpertype = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            dtpDate = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Short };
            tbPurchNumb = new TextBox { Dock = DockStyle.Fill };
            tbDocNumber = new TextBox { Dock = DockStyle.Fill };
            nudQuantity = new NumericUpDown { Dock = DockStyle.Fill, DecimalPlaces = 5, Maximum = 1000000000 };
            Button btnOk = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;

            TableLayoutPanel tlp = DialogLayout.Table(
                ("Объект", cbObject), ("Поставщик", cbSupplier), ("Производитель", cbProducer), ("Код продукции", cbCodeAP),
                ("Вид операции", cbOpertype), ("Дата", dtpDate), ("Номер ТТН", tbPurchNumb), ("Номер документа", tbDocNumber),
                ("Количество, дал", nudQuantity));
            DialogLayout.Buttons(tlp, btnOk, btnCancel);
            Controls.Add(tlp);

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(520, tlp.PreferredSize.Height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Операция с поставщиком";
        }
    }
}
