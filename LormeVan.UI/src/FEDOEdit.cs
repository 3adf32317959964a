using System;
using System.Data;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using CylaRen;

namespace LormeVan.UI
{
    /// <summary>
    /// Editor of an EDO operator account, opened from the device list. The fields are the ones EdoDevice carries
    /// (DeviceMapper_v3.MapEdo) and the EDO connector reads: the provider (the connector's operator, numbered as
    /// CylaRen.EDOProvider), the shop (ObjectID), the organisation's INN, login and password, certificate, EDO GUID,
    /// mark type, the group for new goods and its split, MCHD, the test contour, and the VAT group and tax system of
    /// received goods. Save writes them into the device passed in.
    /// </summary>
    public class FEDOEdit : Form
    {
        private readonly Devices_v2 device;
        private TextBox tbName;
        private ComboBox cbProvider;
        private ComboBox cbObjects;
        private TextBox tbInn;
        private TextBox tbLogin;
        private TextBox tbPassword;
        private TextBox tbSert;
        private TextBox tbEdoGuid;
        private NumericUpDown nudMarkType;
        private TextBox tbNewGoodGroup;
        private CheckBox chbGroupAllocate;
        private CheckBox chbMCHD;
        private CheckBox chbTestContur;
        private ComboBox cbVatGroups;
        private ComboBox cbTaxSystem;
        private Button btnSave;
        private Button btnCancel;

        public FEDOEdit(Devices_v2 device)
        {
            this.device = device;
            InitializeComponent();
            var providers = new DataTable();
            providers.Columns.Add("ID", typeof(int));
            providers.Columns.Add("Name");
            providers.Rows.Add((int)EDOProvider.None, "Не выбран");
            providers.Rows.Add((int)EDOProvider.Platform, "Платформа");
            providers.Rows.Add((int)EDOProvider.Contour, "CTT.by");
            providers.Rows.Add((int)EDOProvider.Potok, "Поток");
            providers.Rows.Add((int)EDOProvider.Bidmart, "Bidmart.by");
            cbProvider.DisplayMember = "Name";
            cbProvider.ValueMember = "ID";
            cbProvider.DataSource = providers;
            // Only objects with a positive status are offered, as in FUTMEdit.
            cbObjects.DisplayMember = "DisplayName";
            cbObjects.ValueMember = "ID";
            cbObjects.DataSource = new DataView(Object_v2.GetObjects(), "Status > 0", "", DataViewRowState.CurrentRows);
            cbVatGroups.DisplayMember = "DisplayName";
            cbVatGroups.ValueMember = "ID";
            cbVatGroups.DataSource = VATGood.GetVATGroups();
            cbTaxSystem.DisplayMember = "Name";
            cbTaxSystem.ValueMember = "ID";
            cbTaxSystem.DataSource = Good_v2.TaxSystemTypes;
            Load += FEDOEdit_Load;
        }

        private void FEDOEdit_Load(object sender, EventArgs e)
        {
            tbName.Text = device.Name;
            cbProvider.SelectedValue = ConvertString.ToInt(device.EDOProvider);
            cbObjects.SelectedValue = device.ObjectID;
            tbInn.Text = device.INN_Org;
            tbLogin.Text = device.EDOLogin;
            tbPassword.Text = device.EDOPassword;
            tbSert.Text = device.EDOSert;
            tbEdoGuid.Text = device.EDOGuid;
            nudMarkType.Value = Math.Max(nudMarkType.Minimum, Math.Min(nudMarkType.Maximum, device.EDOMarkType));
            tbNewGoodGroup.Text = device.EDONewGoodGroup;
            chbGroupAllocate.Checked = device.EDOGroupAllocate;
            chbMCHD.Checked = device.IsMCHD;
            chbTestContur.Checked = device.EDOIsTestContur;
            cbVatGroups.SelectedValue = device.VatGroupID;
            cbTaxSystem.SelectedValue = device.TaxSystem;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cbObjects.SelectedValue == null)
            {
                MessageBox.Show("Объект не выбран");
                return;
            }
            device.Name = string.IsNullOrWhiteSpace(tbName.Text) ? "ЭДО " + cbProvider.Text : tbName.Text;
            device.EDOProvider = ConvertString.ToInt(cbProvider.SelectedValue).ToString();
            device.ObjectID = ConvertString.ToInt(cbObjects.SelectedValue);
            device.INN_Org = tbInn.Text.Trim();
            device.EDOLogin = tbLogin.Text.Trim();
            device.EDOPassword = tbPassword.Text;
            device.EDOSert = tbSert.Text.Trim();
            device.EDOGuid = tbEdoGuid.Text.Trim();
            device.EDOMarkType = (int)nudMarkType.Value;
            device.EDONewGoodGroup = tbNewGoodGroup.Text.Trim();
            device.EDOGroupAllocate = chbGroupAllocate.Checked;
            device.IsMCHD = chbMCHD.Checked;
            device.EDOIsTestContur = chbTestContur.Checked;
            device.VatGroupID = ConvertString.ToInt(cbVatGroups.SelectedValue);
            device.TaxSystem = ConvertString.ToInt(cbTaxSystem.SelectedValue);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            tbName = new TextBox { Name = "tbName" };
            cbProvider = new ComboBox { Name = "cbProvider", DropDownStyle = ComboBoxStyle.DropDownList };
            cbObjects = new ComboBox { Name = "cbObjects", DropDownStyle = ComboBoxStyle.DropDownList };
            tbInn = new TextBox { Name = "tbInn" };
            tbLogin = new TextBox { Name = "tbLogin" };
            tbPassword = new TextBox { Name = "tbPassword", UseSystemPasswordChar = true };
            tbSert = new TextBox { Name = "tbSert" };
            tbEdoGuid = new TextBox { Name = "tbEdoGuid" };
            nudMarkType = new NumericUpDown { Name = "nudMarkType", Maximum = 99 };
            tbNewGoodGroup = new TextBox { Name = "tbNewGoodGroup" };
            chbGroupAllocate = new CheckBox { Name = "chbGroupAllocate", Text = "Распределять товары по группам" };
            chbMCHD = new CheckBox { Name = "chbMCHD", Text = "МЧД" };
            chbTestContur = new CheckBox { Name = "chbTestContur", Text = "Тестовый контур" };
            cbVatGroups = new ComboBox { Name = "cbVatGroups", DropDownStyle = ComboBoxStyle.DropDownList };
            cbTaxSystem = new ComboBox { Name = "cbTaxSystem", DropDownStyle = ComboBoxStyle.DropDownList };
            btnSave = new Button { Name = "btnSave" };
            btnCancel = new Button { Name = "btnCancel", DialogResult = DialogResult.Cancel };
            DeviceEditLayout.Build(this, "ЭДО", btnSave, btnCancel,
                ("Имя", tbName), ("Провайдер ЭДО", cbProvider), ("Объект", cbObjects), ("ИНН организации", tbInn),
                ("Логин", tbLogin), ("Пароль", tbPassword), ("Сертификат (отпечаток)", tbSert), ("GUID ЭДО", tbEdoGuid),
                ("Тип маркировки", nudMarkType), ("Группа для новых товаров", tbNewGoodGroup), ("", chbGroupAllocate),
                ("", chbMCHD), ("", chbTestContur), ("НДС для товаров", cbVatGroups), ("СНО для товаров", cbTaxSystem));
            btnSave.Click += btnSave_Click;
        }
    }
}
