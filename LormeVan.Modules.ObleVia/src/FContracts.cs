using LormeVan.BusinesLogic;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.Modules.ObleVia
{
    /// <summary>
    /// Договора: contracts of a partner and the dictionary of contract types, on MethodsContracts.
    /// </summary>
    public class FContracts : Form
    {
        private readonly Form mainForm;
        private DataTable dtTypes;

        private readonly TabControl tcMain = new TabControl();
        private readonly TabPage tpContracts = new TabPage("Договора");
        private readonly TabPage tpTypes = new TabPage("Типы договоров");

        private readonly ComboBox cbPartner = new ComboBox();
        private readonly DataGridView dgvContracts = new DataGridView();
        private readonly TextBox tbDocNumber = new TextBox();
        private readonly ComboBox cbDocType = new ComboBox();
        private readonly DateTimePicker dtpStart = new DateTimePicker();
        private readonly DateTimePicker dtpEnd = new DateTimePicker();
        private readonly Button btnAdd = new Button();

        private readonly DataGridView dgvTypes = new DataGridView();
        private readonly Button btnSaveTypes = new Button();

        public FContracts(Form mainForm, Partner_v3 partner = null)
        {
            this.mainForm = mainForm;
            Name = nameof(FContracts);
            Text = "Договора";
            InitializeComponent();

            Partner_v3.GetAll();
            cbPartner.DisplayMember = nameof(Partner_v3.DisplayName);
            cbPartner.ValueMember = nameof(Partner_v3.ID);
            cbPartner.DataSource = TeltaRexData.Partners.ToList();
            if (partner != null)
                cbPartner.SelectedValue = partner.ID;

            LoadTypes();
            LoadContracts();
        }

        private void InitializeComponent()
        {
            ClientSize = new Size(800, 500);

            var lblPartner = new Label { Text = "Контрагент", AutoSize = true, Location = new Point(8, 11) };
            cbPartner.Name = "cbPartner";
            cbPartner.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPartner.SetBounds(90, 8, 300, 21);
            cbPartner.SelectionChangeCommitted += (s, e) => LoadContracts();

            var lblNumber = new Label { Text = "Номер", AutoSize = true, Location = new Point(8, 41) };
            tbDocNumber.Name = "tbDocNumber";
            tbDocNumber.SetBounds(90, 38, 120, 21);
            cbDocType.Name = "cbDocType";
            cbDocType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDocType.SetBounds(216, 38, 174, 21);
            dtpStart.SetBounds(396, 38, 120, 21);
            dtpStart.Format = DateTimePickerFormat.Short;
            dtpEnd.SetBounds(522, 38, 120, 21);
            dtpEnd.Format = DateTimePickerFormat.Short;
            dtpEnd.Value = DateTime.Today.AddYears(1);
            btnAdd.Name = "btnAdd";
            btnAdd.Text = "Добавить";
            btnAdd.SetBounds(648, 36, 100, 25);
            btnAdd.Click += btnAdd_Click;

            dgvContracts.Name = "dgvContracts";
            dgvContracts.ReadOnly = true;
            dgvContracts.AllowUserToAddRows = false;
            dgvContracts.SetBounds(8, 68, 770, 370);
            dgvContracts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            tpContracts.Controls.AddRange(new Control[] { lblPartner, cbPartner, lblNumber, tbDocNumber, cbDocType, dtpStart, dtpEnd, btnAdd, dgvContracts });

            dgvTypes.Name = "dgvTypes";
            dgvTypes.SetBounds(8, 8, 770, 400);
            dgvTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnSaveTypes.Name = "btnSaveTypes";
            btnSaveTypes.Text = "Сохранить";
            btnSaveTypes.SetBounds(8, 414, 100, 25);
            btnSaveTypes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSaveTypes.Click += btnSaveTypes_Click;
            tpTypes.Controls.AddRange(new Control[] { dgvTypes, btnSaveTypes });

            tcMain.Dock = DockStyle.Fill;
            tcMain.TabPages.AddRange(new[] { tpContracts, tpTypes });
            Controls.Add(tcMain);
        }

        private void LoadTypes()
        {
            dtTypes = MethodsContracts.GetDocTypes();
            if (dtTypes == null) return;
            dgvTypes.DataSource = dtTypes;
            if (dgvTypes.Columns["ID"] != null) dgvTypes.Columns["ID"].ReadOnly = true;

            cbDocType.DisplayMember = nameof(DocumentsTypes.Name);
            cbDocType.ValueMember = nameof(DocumentsTypes.ID);
            cbDocType.DataSource = MethodsContracts.GetDocTypesList()?.ToList();
        }

        private void LoadContracts()
        {
            if (!(cbPartner.SelectedValue is int partnerID)) return;
            var docs = MethodsContracts.GetListDocs(partnerID);
            if (docs == null) return;
            var types = MethodsContracts.GetDocTypesList();
            foreach (var doc in docs)
                doc.DocTypeName = types?.FirstOrDefault(t => t.ID == doc.DocType)?.Name;
            dgvContracts.DataSource = docs;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!(cbPartner.SelectedValue is int partnerID) || !(cbDocType.SelectedValue is int docType))
            {
                AppLogs.MessageLog("Выберите контрагента и тип договора.", ELogStatus.Warning, true);
                return;
            }

            var doc = new Documents
            {
                DocType = docType,
                DocNumber = tbDocNumber.Text,
                CreatedUserID = CurrentSettings_v2.ActiveUserID,
                PartnerID = partnerID,
                OrganizationID = CurrentSettings_v2.OrganizationID,
                DocCreatedDate = DateTime.Now,
                DocStartDate = dtpStart.Value.Date,
                DocEndDate = dtpEnd.Value.Date
            };
            if (MethodsContracts.AddDoc(doc))
            {
                tbDocNumber.Clear();
                LoadContracts();
            }
        }

        private void btnSaveTypes_Click(object sender, EventArgs e)
        {
            if (dtTypes == null) return;
            dgvTypes.EndEdit();
            MethodsContracts.ChangeTypes(dtTypes);
            LoadTypes();
        }
    }
}
