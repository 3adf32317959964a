/*
 * Shows a modal dialog that edits one local labelling module record. On Load, the boxes are filled
 * from the record, with fallbacks for an empty address or login. The API key comes from the global
 * settings, or from the organisation the record points to. Picking an organisation later replaces
 * the name, ID and key together. Init and Status hand a freshly built module to LmChzHelper and
 * show its reply. Only Save copies the boxes into the record and closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using System.Linq;

namespace LormeVan.UI
{
    /// <summary>
    /// Modal editor for one local labelling module. Save writes the fields back into the device
    /// passed in, and Init and Status test the current input on a separate copy.
    /// </summary>
    public class FLocalChzEdit : Form
    {
        /// <summary>
        /// The caller's record. Load reads it and only btnSave_Click writes to it, so Cancel or
        /// closing the window leaves it unchanged.
        /// </summary>
        private Devices_v2 device;

        private IContainer components;
        private TableLayoutPanel tlpOld;
        private TextBox tbIpPort;
        private Label lblCompanyGUID;
        private TextBox tbPasswordApi;
        private TextBox tbLoginApi;
        private TextBox tbApiKey;
        private Panel pBottomButtons;
        private Button btnCancel;
        private Button btnSave;
        private Label lblName;
        private TextBox tbName;
        private Label lblApiKey;
        private Label lblLoginApi;
        private Label lblPasswordApi;
        private TableLayoutPanel tlpMain;
        private KryptonHeaderGroup khgMain;
        private ButtonSpecHeaderGroup bshgInit;
        private ButtonSpecHeaderGroup bshgStatus;
        private Label lblOrganization;
        private KryptonTextBox ktbOrganization;
        private ButtonSpecAny bsaSelectOrganization;
        private Label lblVersion;
        private ComboBox cbVersion;

        public FLocalChzEdit(Devices_v2 device)
        {
            // Stored before the controls are built, because the Load handler wired in
            // InitializeComponent reads it once the form is shown.
            this.device = device;
            InitializeComponent();
        }

        private void FLocalChzEdit_Load(object sender, EventArgs e)
        {
            tbName.Text = device.Name;
            tbIpPort.Text = string.IsNullOrWhiteSpace(device.IPPort) ? "127.0.0.1:5995" : device.IPPort;
            tbLoginApi.Text = string.IsNullOrWhiteSpace(device.Login) ? "admin" : device.Login;
            tbPasswordApi.Text = device.Password;
            // The version list has only two entries (index 0 and 1), so any stored type above 1
            // falls back to the first entry.
            cbVersion.SelectedIndex = device.Model > 1 ? 0 : device.Model;

            // Zero means no organisation, so the key comes from the global settings. An unknown
            // organisation ID leaves the key blank and the organisation box empty.
            if (device.OrganizationID == 0)
            {
                tbApiKey.Text = CurrentSettings_v2.ChZ_AuthKey;
            }
            else
            {
                // Takes the first organisation in the loaded list whose ID matches.
                Organization_v3 organization = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == device.OrganizationID);

                if (organization == null)
                {
                    tbApiKey.Text = string.Empty;
                }
                else
                {
                    ktbOrganization.Text = organization.DisplayName;
                    // Tag carries the organisation ID that btnSave_Click reads back through
                    // ConvertString.ToInt.
                    ktbOrganization.Tag = organization.ID;
                    tbApiKey.Text = organization.Token;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string oldMask = tbIpPort.Text;
            // A failed address check only warns, since a domain name is also accepted. Saving goes
            // on regardless. IPPort takes the box text as typed, not the possibly rewritten
            // oldMask.
            if (!Validations.IsCheckAddress(ref oldMask))
            {
                AppLogs.MessageLog(Lang.УказанныйАдресМожетБытьНеКорректенДляПодключенияИспользуетсяМаскаIPПортЕслиВыНастраиваетеПодключениеПоДоменномуИмениДанноеСообщениеМожноПроигнорировать, ELogStatus.Warning, true);
            }

            // A blank name becomes "ЛМ ЧЗ". GetDevice applies the same rule, so a tested module
            // and a saved one get the same name.
            device.Name = string.IsNullOrWhiteSpace(tbName.Text) ? "ЛМ ЧЗ" : tbName.Text;
            device.IPPort = tbIpPort.Text;
            // The API key is stored in the ID field.
            device.ID = tbApiKey.Text;
            device.Login = tbLoginApi.Text;
            device.Password = tbPasswordApi.Text;
            // Tag is set only when an organisation was loaded or picked, and otherwise stays
            // unset.
            device.OrganizationID = ConvertString.ToInt(ktbOrganization.Tag);
            // Stores the list index: 0 for "1.5.X" and 1 for "2.X". Load maps it back the same
            // way.
            device.Model = cbVersion.SelectedIndex;

            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds a separate module from the unsaved input, so the saved device is untouched until
        /// Save. OrganizationID is not copied.
        /// </summary>
        private void GetDevice(out Devices_v2 localModule)
        {
            // Creates a new object on every call from the current box contents, with the same
            // field mapping as btnSave_Click apart from the organisation.
            localModule = new Devices_v2()
            {
                Name = string.IsNullOrWhiteSpace(tbName.Text) ? "ЛМ ЧЗ" : tbName.Text,
                IPPort = tbIpPort.Text,
                ID = tbApiKey.Text,
                Login = tbLoginApi.Text,
                Password = tbPasswordApi.Text,
                Model = cbVersion.SelectedIndex
            };
        }

        private void bshgInit_Click(object sender, EventArgs e)
        {
            // Re-initialising clears the module's database, so the user must confirm first.
            if (MessageExtra.ShowQuestion(this, "Инициализация", "Выполнить инициализацию?", "Инициализировать",
                "", "Не выполнять", "", "", "", "Обязательно выполнять при первой настройке ЛМ. Повторная инициализация очищает базу ЛМ.", "") != DialogResult.Yes)
            {
                return;
            }

            Devices_v2 module;
            // Built only after the user confirms, so a refused initialisation creates nothing.
            GetDevice(out module);

            UniversalResponse controlReply;
            // Both outcomes read controlReply, so the helper is relied on to fill it whether it
            // succeeds or fails.
            if (!LmChzHelper.Init(
                module,
                out controlReply))
            {
                MessageExtra.ShowWarning(this, module.Name, controlReply.Header, controlReply.Description, controlReply.Note);
                return;
            }

            // On success only the reply header is shown, whereas Status also shows the
            // description.
            MessageExtra.Show(this, module.Name, controlReply.Header, "", "");
        }

        private void bshgStatus_Click(object sender, EventArgs e)
        {
            Devices_v2 module;
            GetDevice(out module);

            UniversalResponse controlReply;
            if (!LmChzHelper.GetStatus(
                module,
                out controlReply,
                true))
            {
                MessageExtra.ShowWarning(this, module.Name, controlReply.Header, controlReply.Description, controlReply.Note);
                return;
            }

            MessageExtra.Show(this, module.Name, controlReply.Header, controlReply.Description, "");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the modal form without touching the record.
            DialogResult = DialogResult.Cancel;
        }

        private void bsaSelectOrganization_Click(object sender, EventArgs e)
        {
            FDictionary dialog = new FDictionary("", "", false);
            // The dictionary is set to the Organizations type, which is what allows the
            // Organization_v3 cast further down.
            dialog.TypeData = (int)ECodeDataType.Organizations;
            dialog.TypeChange = (int)ECodeDataType.Organizations;

            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The dictionary can return OK with nothing selected, and then the current
            // organisation and key are kept.
            if (dialog.selectedItems == null || dialog.selectedItems.Count == 0)
            {
                return;
            }

            // Only the first selected item is used, even if several are returned.
            ktbOrganization.Text = dialog.selectedItems[0].DisplayName;
            ktbOrganization.Tag = dialog.selectedItems[0].ID;
            // The cast holds because the dictionary was opened on the Organizations type.
            tbApiKey.Text = ((Organization_v3)dialog.selectedItems[0]).Token;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class disposes the form's controls after the designer container is
            // released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two nested tables. tlpMain holds the name, organisation box, header group and
        /// button panel. The header group's panel holds tlpOld, with the address, version, key,
        /// login and password. The key and organisation boxes are read-only, so they change only
        /// through Load or the organisation picker. Also wires the Click handlers and the Load
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FLocalChzEdit));
            this.tlpOld = new TableLayoutPanel();
            this.tbIpPort = new TextBox();
            this.lblCompanyGUID = new Label();
            this.tbPasswordApi = new TextBox();
            this.tbLoginApi = new TextBox();
            this.tbApiKey = new TextBox();
            this.lblApiKey = new Label();
            this.lblLoginApi = new Label();
            this.lblPasswordApi = new Label();
            this.pBottomButtons = new Panel();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.lblName = new Label();
            this.tbName = new TextBox();
            this.tlpMain = new TableLayoutPanel();
            this.ktbOrganization = new KryptonTextBox();
            this.bsaSelectOrganization = new ButtonSpecAny();
            this.lblOrganization = new Label();
            this.khgMain = new KryptonHeaderGroup();
            this.bshgInit = new ButtonSpecHeaderGroup();
            this.bshgStatus = new ButtonSpecHeaderGroup();
            this.lblVersion = new Label();
            this.cbVersion = new ComboBox();
            this.tlpOld.SuspendLayout();
            this.pBottomButtons.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((ISupportInitialize)this.khgMain).BeginInit();
            ((ISupportInitialize)this.khgMain.Panel).BeginInit();
            this.khgMain.Panel.SuspendLayout();
            this.khgMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpOld
            // 
            this.tlpOld.BackColor = Color.Transparent;
            this.tlpOld.ColumnCount = 2;
            this.tlpOld.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpOld.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpOld.Controls.Add(this.tbIpPort, 0, 1);
            this.tlpOld.Controls.Add(this.lblCompanyGUID, 0, 0);
            this.tlpOld.Controls.Add(this.tbPasswordApi, 1, 5);
            this.tlpOld.Controls.Add(this.tbLoginApi, 0, 5);
            this.tlpOld.Controls.Add(this.tbApiKey, 0, 3);
            this.tlpOld.Controls.Add(this.lblApiKey, 0, 2);
            this.tlpOld.Controls.Add(this.lblLoginApi, 0, 4);
            this.tlpOld.Controls.Add(this.lblPasswordApi, 1, 4);
            this.tlpOld.Controls.Add(this.lblVersion, 1, 0);
            this.tlpOld.Controls.Add(this.cbVersion, 1, 1);
            this.tlpOld.Dock = DockStyle.Fill;
            this.tlpOld.Location = new Point(0, 0);
            this.tlpOld.Name = "tlpOld";
            this.tlpOld.RowCount = 7;
            this.tlpOld.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpOld.RowStyles.Add(new RowStyle());
            this.tlpOld.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpOld.RowStyles.Add(new RowStyle());
            this.tlpOld.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpOld.RowStyles.Add(new RowStyle());
            this.tlpOld.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpOld.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpOld.Size = new Size(409, 143);
            this.tlpOld.TabIndex = 14;
            // 
            // tbIpPort
            // 
            this.tbIpPort.BorderStyle = BorderStyle.FixedSingle;
            this.tbIpPort.Dock = DockStyle.Fill;
            this.tbIpPort.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbIpPort.Location = new Point(3, 23);
            this.tbIpPort.Name = "tbIpPort";
            this.tbIpPort.Size = new Size(198, 22);
            this.tbIpPort.TabIndex = 27;
            // 
            // lblCompanyGUID
            // 
            this.lblCompanyGUID.Dock = DockStyle.Fill;
            this.lblCompanyGUID.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblCompanyGUID.Location = new Point(3, 0);
            this.lblCompanyGUID.Name = "lblCompanyGUID";
            this.lblCompanyGUID.Size = new Size(198, 20);
            this.lblCompanyGUID.TabIndex = 26;
            this.lblCompanyGUID.Text = "Адрес ЛМ (IP:Port)";
            this.lblCompanyGUID.TextAlign = ContentAlignment.BottomLeft;
            // 
            // tbPasswordApi
            // 
            this.tbPasswordApi.BorderStyle = BorderStyle.FixedSingle;
            this.tbPasswordApi.Dock = DockStyle.Fill;
            this.tbPasswordApi.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbPasswordApi.Location = new Point(207, 119);
            this.tbPasswordApi.Name = "tbPasswordApi";
            this.tbPasswordApi.Size = new Size(199, 22);
            this.tbPasswordApi.TabIndex = 20;
            // 
            // tbLoginApi
            // 
            this.tbLoginApi.BorderStyle = BorderStyle.FixedSingle;
            this.tbLoginApi.Dock = DockStyle.Fill;
            this.tbLoginApi.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbLoginApi.Location = new Point(3, 119);
            this.tbLoginApi.Name = "tbLoginApi";
            this.tbLoginApi.Size = new Size(198, 22);
            this.tbLoginApi.TabIndex = 18;
            // 
            // tbApiKey
            // 
            this.tbApiKey.BorderStyle = BorderStyle.FixedSingle;
            this.tlpOld.SetColumnSpan(this.tbApiKey, 2);
            this.tbApiKey.Dock = DockStyle.Fill;
            this.tbApiKey.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbApiKey.Location = new Point(3, 71);
            this.tbApiKey.Name = "tbApiKey";
            this.tbApiKey.ReadOnly = true;
            this.tbApiKey.Size = new Size(403, 22);
            this.tbApiKey.TabIndex = 16;
            // 
            // lblApiKey
            // 
            this.tlpOld.SetColumnSpan(this.lblApiKey, 2);
            this.lblApiKey.Dock = DockStyle.Fill;
            this.lblApiKey.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblApiKey.Location = new Point(3, 48);
            this.lblApiKey.Name = "lblApiKey";
            this.lblApiKey.Size = new Size(403, 20);
            this.lblApiKey.TabIndex = 15;
            this.lblApiKey.Text = "API ключ (берётся из настроек или организации)";
            this.lblApiKey.TextAlign = ContentAlignment.BottomLeft;
            // 
            // lblLoginApi
            // 
            this.lblLoginApi.Dock = DockStyle.Fill;
            this.lblLoginApi.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblLoginApi.Location = new Point(3, 96);
            this.lblLoginApi.Name = "lblLoginApi";
            this.lblLoginApi.Size = new Size(198, 20);
            this.lblLoginApi.TabIndex = 17;
            this.lblLoginApi.Text = "Логин";
            this.lblLoginApi.TextAlign = ContentAlignment.BottomLeft;
            // 
            // lblPasswordApi
            // 
            this.lblPasswordApi.Dock = DockStyle.Fill;
            this.lblPasswordApi.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblPasswordApi.Location = new Point(207, 96);
            this.lblPasswordApi.Name = "lblPasswordApi";
            this.lblPasswordApi.Size = new Size(199, 20);
            this.lblPasswordApi.TabIndex = 19;
            this.lblPasswordApi.Text = "Пароль";
            this.lblPasswordApi.TextAlign = ContentAlignment.BottomLeft;
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = Color.White;
            this.pBottomButtons.BorderStyle = BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.pBottomButtons, 2);
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = DockStyle.Fill;
            this.pBottomButtons.Location = new Point(0, 240);
            this.pBottomButtons.Margin = new Padding(0);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new Size(417, 50);
            this.pBottomButtons.TabIndex = 12;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Gray;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(231, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(182, 44);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.DarkOrange;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(2, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(182, 44);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // lblName
            // 
            this.lblName.Dock = DockStyle.Fill;
            this.lblName.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblName.Location = new Point(3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(202, 20);
            this.lblName.TabIndex = 13;
            this.lblName.Text = "Название";
            this.lblName.TextAlign = ContentAlignment.BottomLeft;
            // 
            // tbName
            // 
            this.tbName.BorderStyle = BorderStyle.FixedSingle;
            this.tbName.Dock = DockStyle.Fill;
            this.tbName.Font = new Font("Verdana", 10.3F);
            this.tbName.Location = new Point(3, 23);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(202, 24);
            this.tbName.TabIndex = 14;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.ktbOrganization, 1, 1);
            this.tlpMain.Controls.Add(this.lblOrganization, 1, 0);
            this.tlpMain.Controls.Add(this.lblName, 0, 0);
            this.tlpMain.Controls.Add(this.tbName, 0, 1);
            this.tlpMain.Controls.Add(this.pBottomButtons, 0, 3);
            this.tlpMain.Controls.Add(this.khgMain, 0, 2);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlpMain.Size = new Size(417, 290);
            this.tlpMain.TabIndex = 15;
            // 
            // ktbOrganization
            // 
            this.ktbOrganization.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.ktbOrganization.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.ktbOrganization.ButtonSpecs.AddRange(new ButtonSpecAny[] { this.bsaSelectOrganization });
            this.ktbOrganization.CueHint.Color1 = Color.DarkGray;
            this.ktbOrganization.CueHint.CueHintText = "Организация не выбрана";
            this.ktbOrganization.CueHint.Padding = new Padding(0);
            this.ktbOrganization.CueHint.TextH = PaletteRelativeAlign.Near;
            this.ktbOrganization.Dock = DockStyle.Fill;
            this.ktbOrganization.Location = new Point(211, 23);
            this.ktbOrganization.Name = "ktbOrganization";
            this.ktbOrganization.ReadOnly = true;
            this.ktbOrganization.Size = new Size(203, 24);
            this.ktbOrganization.StateCommon.Border.Color1 = Color.DimGray;
            this.ktbOrganization.StateCommon.Border.DrawBorders = PaletteDrawBorders.TopBottomLeftRight;
            this.ktbOrganization.StateCommon.Border.ImageStyle = PaletteImageStyle.Inherit;
            this.ktbOrganization.StateCommon.Content.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.ktbOrganization.TabIndex = 50;
            this.ktbOrganization.WordWrap = false;
            // 
            // bsaSelectOrganization
            // 
            this.bsaSelectOrganization.Style = PaletteButtonStyle.Inherit;
            this.bsaSelectOrganization.Text = "...";
            this.bsaSelectOrganization.ToolTipStyle = LabelStyle.ToolTip;
            this.bsaSelectOrganization.Type = PaletteButtonSpecStyle.Generic;
            this.bsaSelectOrganization.UniqueName = "a96feb0be3cf40c3bf16912ed2392356";
            this.bsaSelectOrganization.Click += new EventHandler(this.bsaSelectOrganization_Click);
            // 
            // lblOrganization
            // 
            this.lblOrganization.Dock = DockStyle.Fill;
            this.lblOrganization.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblOrganization.Location = new Point(211, 0);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new Size(203, 20);
            this.lblOrganization.TabIndex = 66;
            this.lblOrganization.Text = "Организация";
            this.lblOrganization.TextAlign = ContentAlignment.BottomLeft;
            // 
            // khgMain
            // 
            this.khgMain.ButtonSpecs.AddRange(new ButtonSpecHeaderGroup[] { this.bshgInit, this.bshgStatus });
            this.tlpMain.SetColumnSpan(this.khgMain, 2);
            this.khgMain.Dock = DockStyle.Fill;
            this.khgMain.HeaderVisibleSecondary = false;
            this.khgMain.Location = new Point(3, 53);
            this.khgMain.Name = "khgMain";
            this.khgMain.PaletteMode = (PaletteMode)31;
            this.khgMain.Panel.Controls.Add(this.tlpOld);
            this.khgMain.Size = new Size(411, 184);
            this.khgMain.StateCommon.HeaderPrimary.Content.Padding = new Padding(3);
            this.khgMain.StateCommon.HeaderPrimary.Content.ShortText.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.khgMain.StateCommon.HeaderPrimary.Content.ShortText.ImageStyle = PaletteImageStyle.Inherit;
            this.khgMain.StateCommon.HeaderPrimary.Content.ShortText.Trim = PaletteTextTrim.Inherit;
            this.khgMain.TabIndex = 15;
            this.khgMain.ValuesPrimary.Heading = "Настройки";
            this.khgMain.ValuesPrimary.Image = ((Image)(resources.GetObject("khgMain.ValuesPrimary.Image")));
            // 
            // bshgInit
            // 
            this.bshgInit.Style = PaletteButtonStyle.Standalone;
            this.bshgInit.Text = "Инициализация";
            this.bshgInit.ToolTipStyle = LabelStyle.ToolTip;
            this.bshgInit.Type = PaletteButtonSpecStyle.Generic;
            this.bshgInit.UniqueName = "1c20da0b84a943dcab64344b4231bddb";
            this.bshgInit.Click += new EventHandler(this.bshgInit_Click);
            // 
            // bshgStatus
            // 
            this.bshgStatus.Style = PaletteButtonStyle.Standalone;
            this.bshgStatus.Text = "Состояние";
            this.bshgStatus.ToolTipStyle = LabelStyle.ToolTip;
            this.bshgStatus.Type = PaletteButtonSpecStyle.Generic;
            this.bshgStatus.UniqueName = "2a59c9c37f6941d3b9d8f3a0c2d68355";
            this.bshgStatus.Click += new EventHandler(this.bshgStatus_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Dock = DockStyle.Fill;
            this.lblVersion.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblVersion.Location = new Point(207, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(199, 20);
            this.lblVersion.TabIndex = 28;
            this.lblVersion.Text = "Версия ЛМ";
            this.lblVersion.TextAlign = ContentAlignment.BottomLeft;
            // 
            // cbVersion
            // 
            this.cbVersion.Dock = DockStyle.Fill;
            this.cbVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbVersion.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cbVersion.FormattingEnabled = true;
            this.cbVersion.Items.AddRange(new object[] { "1.5.X", "2.X" });
            this.cbVersion.Location = new Point(207, 23);
            this.cbVersion.Name = "cbVersion";
            this.cbVersion.Size = new Size(199, 21);
            this.cbVersion.TabIndex = 29;
            // 
            // FLocalChzEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(243, 243, 243);
            this.ClientSize = new Size(417, 290);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FLocalChzEdit";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Локальный модуль ЧЗ";
            this.Load += new EventHandler(this.FLocalChzEdit_Load);
            this.tlpOld.ResumeLayout(false);
            this.tlpOld.PerformLayout();
            this.pBottomButtons.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((ISupportInitialize)this.khgMain.Panel).EndInit();
            this.khgMain.Panel.ResumeLayout(false);
            ((ISupportInitialize)this.khgMain).EndInit();
            this.khgMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
