using LormeVan.BusinesLogic;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PelvoZa
{
    /// <summary>
    /// Движение продукции по производителю для ручного ввода декларации: объект, производитель, код, остаток на начало,
    /// поступление и расход. Остаток на конец считается по правилу OperationProducer. Правит переданную операцию по кнопке OK.
    /// </summary>
    public class FAddOpProducer : Form
    {
        public int indexObject;
        public int indexProducer;
        public int indexCodeAP;

        private readonly OperationProducer operation;
        private readonly OrganizationAlco organization;
        private ComboBox cbObject;
        private ComboBox cbProducer;
        private ComboBox cbCodeAP;
        private NumericUpDown nudPrev;
        private NumericUpDown nudIn;
        private NumericUpDown nudOut;

        public FAddOpProducer(OperationProducer operation, OrganizationAlco organization, int indexObject, int indexProducer, int indexCodeAP, bool isUpdate = false)
        {
            this.operation = operation;
            this.organization = organization;
            InitializeComponent();

            cbObject.DataSource = organization.Objects.ToList();
            cbObject.DisplayMember = nameof(ObjectAlco.DisplayName);
            cbProducer.DataSource = organization.ProducerList.ToList();
            cbProducer.DisplayMember = nameof(Partner_v3.DisplayName);
            cbCodeAP.DataSource = AlcoCodes.Get(organization);

            if (isUpdate)
            {
                indexObject = organization.Objects.ToList().FindIndex(x => x.ID == operation.ObID);
                indexProducer = organization.ProducerList.ToList().FindIndex(x => x.ID == operation.PID);
                indexCodeAP = ((System.Collections.Generic.List<string>)cbCodeAP.DataSource).IndexOf(operation.CodeAP);
            }
            cbObject.SelectedIndex = AlcoCodes.Index(indexObject, cbObject.Items.Count);
            cbProducer.SelectedIndex = AlcoCodes.Index(indexProducer, cbProducer.Items.Count);
            cbCodeAP.SelectedIndex = AlcoCodes.Index(indexCodeAP, cbCodeAP.Items.Count);
            nudPrev.Value = operation.PrevDAL;
            nudIn.Value = operation.Op1DAL;
            nudOut.Value = operation.Op2DAL;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!(cbObject.SelectedItem is ObjectAlco ob) || !(cbProducer.SelectedItem is Partner_v3 producer) || cbCodeAP.SelectedItem == null)
            {
                AppLogs.MessageLog("Выберите объект, производителя и код продукции.", ELogStatus.Information, true);
                return;
            }

            operation.ObID = ob.ID;
            operation.Object = ob.DisplayName;
            operation.ObFSRSRID = ob.UniqueCode;
            operation.PID = producer.ID;
            operation.Producer = producer.DisplayName;
            operation.INN = producer.IdentityNumber;
            operation.KPP = producer.TaxNumber;
            operation.CodeAP = cbCodeAP.SelectedItem.ToString();

            // Значения пишутся без пересчета (isChanged = false), остаток на конец - по правилу класса
            bool isChanged = operation.isChanged;
            operation.isChanged = false;
            operation.PrevDAL = nudPrev.Value;
            operation.Op1DAL = nudIn.Value;
            operation.Op2DAL = nudOut.Value;
            operation.PostDAL = operation.PrevDAL + operation.Op1DAL - operation.Op2DAL - operation.Op3DAL + operation.Op4DAL
                + operation.Op34DAL - operation.Op39DAL + operation.Op8DAL - operation.Op7DAL;
            operation.isChanged = isChanged;

            indexObject = cbObject.SelectedIndex;
            indexProducer = cbProducer.SelectedIndex;
            indexCodeAP = cbCodeAP.SelectedIndex;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            cbObject = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            cbProducer = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            cbCodeAP = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            nudPrev = new NumericUpDown { Dock = DockStyle.Fill, DecimalPlaces = 5, Minimum = -1000000000, Maximum = 1000000000 };
            nudIn = new NumericUpDown { Dock = DockStyle.Fill, DecimalPlaces = 5, Maximum = 1000000000 };
            nudOut = new NumericUpDown { Dock = DockStyle.Fill, DecimalPlaces = 5, Maximum = 1000000000 };
            Button btnOk = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;

            TableLayoutPanel tlp = DialogLayout.Table(
                ("Объект", cbObject), ("Производитель", cbProducer), ("Код продукции", cbCodeAP),
                ("Остаток на начало, дал", nudPrev), ("Поступление, дал", nudIn), ("Расход, дал", nudOut));
            DialogLayout.Buttons(tlp, btnOk, btnCancel);
            Controls.Add(tlp);

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(520, tlp.PreferredSize.Height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Движение по производителю";
        }
    }
}
