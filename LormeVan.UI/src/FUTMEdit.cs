/*
 * Shows a fixed dialog that adds or edits one device row in a table reached through the
 * BindingSource bsDSpecial, with fields for name, host:port address, object, VAT group, tax system
 * and a sale flag. TypeChange picks the path: in mode 2 the Load handler binds the controls to the
 * current row, while in mode 1 btnSave_Click writes a new row from the control values. Saving
 * checks and rewrites the address, requires a selected object, clears the sale flag on other rows
 * when the checkbox is set, publishes the table to Devices.GetDevices and closes with OK. Cancel
 * and Escape call CancelEdit on the same source before closing.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using System;
using System.Data;
using System.Net;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public class FUTMEdit : Form
    {
        /// <summary>
        /// Shared with the caller. Its Current row is the one bound in edit mode, and AddNew,
        /// EndEdit and CancelEdit are all applied to it.
        /// </summary>
        private BindingSource bsDSpecial;
        private Panel pBottomButtons;
        private Button btnCancel;
        private Button btnSave;
        private TabPage tpGeneral;
        private TextBox tbDisplayName;
        private Label lblDisplayName;
        private TabControl tcMain;
        private Label lblIPPort;
        private TextBox tbIPPort;
        /// <summary>
        /// Wraps the Objects table filled in the constructor. cbObjects lists its rows by
        /// DisplayName and returns their ID.
        /// </summary>
        private BindingSource bsObjects = new BindingSource();
        public string DeviceName { get; set; }
        public string DeviceIPPort { get; set; }
        /// <summary>
        /// Set to 1 to add a row or 2 to edit the current row. Any other value saves no row data.
        /// </summary>
        public int TypeChange = 0;

        private Label lblObject;
        private ComboBox cbObjects;
        /// <summary>
        /// This value is written into the GroupID of every row the dialog adds.
        /// </summary>
        public int GroupID = 6;
        private CheckBox chbUseUTMSale;
        private Label lblVatGroups;
        private ComboBox cbVatGroups;
        private ComboBox cbTaxSystem;
        private Label lblTaxSystem;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The given BindingSource is kept for save and cancel. The combo box lists are filled here
        /// so that the SelectedValue defaults set later in the Load handler have items to select.
        /// </summary>
        public FUTMEdit(BindingSource bs)
        {
            DataSet dsData = new DataSet();
            dsData.Tables.Add("Objects");
            // GetObjects receives the whole DataSet, and bsObjects then reads the table named
            // Objects created just above.
            Object_v2.GetObjects(dsData);
            bsDSpecial = bs;
            bsObjects.DataSource = dsData.Tables["Objects"];
            // Only objects with a positive status are offered.
            bsObjects.Filter = "Status > 0";
            // The combo boxes exist only after InitializeComponent, so their data sources are set
            // after this call.
            InitializeComponent();

            cbObjects.ValueMember = "ID";
            cbObjects.DisplayMember = "DisplayName";
            cbObjects.DataSource = bsObjects;

            cbVatGroups.ValueMember = "ID";
            cbVatGroups.DisplayMember = "DisplayName";
            cbVatGroups.DataSource = VATGood.GetVATGroups();
            
            cbTaxSystem.ValueMember = "ID";
            cbTaxSystem.DisplayMember = "Name";
            cbTaxSystem.DataSource = Good_v2.TaxSystemTypes;
        }

        /// <summary>
        /// Правка устройства из справочника оборудования (FDictionaryDevices): его строка в таблице устройств
        /// (новая, если её там нет); после сохранения поля строки переносятся в устройство.
        /// </summary>
        public FUTMEdit(Devices_v2 device) : this(new BindingSource())
        {
            // FindLegacyRow decides the mode: Edit when it finds the device's row, Add otherwise.
            // The switches in btnSave_Click and the Load handler act on that value.
            TypeChange = (int)(device.FindLegacyRow() ? TypesChanges.Edit : TypesChanges.Add);
            // This replaces the empty BindingSource passed to the chained constructor, so save and
            // cancel work on the device's own table.
            bsDSpecial = device.bsDevices;
            // The handler runs on every close but calls device.GetDevice only after an OK result,
            // so a cancel leaves the device as it was.
            FormClosed += (s, e) => { if (DialogResult == DialogResult.OK) device.GetDevice(); };
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This discards pending changes pushed into the row by the edit-mode bindings.
            bsDSpecial.CancelEdit();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// On a modal form, setting DialogResult closes it, so Escape behaves like the Cancel
        /// button.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // KeyPreview is on, so Escape reaches the form from any focused control.
            if (e.KeyCode == Keys.Escape) // esc key
            {
                bsDSpecial.CancelEdit();
                DialogResult = DialogResult.Cancel;
            }
        }

        private bool CheckAddress()
        {
            // A disabled address field is accepted as it stands.
            if (tbIPPort.Enabled == false) return true;
            String url = String.Format("http://{0}", tbIPPort.Text);
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && IPAddress.TryParse(uri.Host, out IPAddress ipAddress))
            {
                // In edit mode the rewritten text reaches the row at once, because the IPPort
                // binding updates on each property change.
                tbIPPort.Text = uri.Host + ":" + uri.Port;
                return true;
            }
            else
            {
                // A host name such as "localhost" still parses as a Uri but not as an IP, so the
                // text is normalised to host:port and false is returned.
                if (uri != null)
                    tbIPPort.Text = uri.Host + ":" + uri.Port;
                return false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A failed check only informs the user and saving continues, so domain names can still
            // be stored.
            if (!CheckAddress())
                AppLogs.MessageLog("Указанный адрес может быть не корректен, для подключения используется маска IP:PORT.\n" +
                    "Если вы настраиваете подключение по доменному имени, данное сообщение можно проигнорировать.", ELogStatus.Information, true);

            // Holds the index returned by Find and is only read within a single case.
            int useUTMSale = -1;
            // Returns without closing, leaving the dialog open for a choice.
            if (cbObjects.SelectedValue == null)
            {
                MessageBox.Show("Объект не выбран");
                return;
            }
            // Values other than 1 and 2 skip both cases but still publish the table and close with
            // OK.
            switch (TypeChange)
            {
                case 1:
                    // Find returns the index of the first row already marked for sale, or -1 if
                    // none is.
                    useUTMSale = bsDSpecial.Find("UseUTMSale", true);
                    // With the box unchecked, existing flags stay as they are and the new row is
                    // added with false.
                    if (useUTMSale != -1 && chbUseUTMSale.Checked)
                    {
                        AppLogs.MessageLog("Опция \"использовать для продажи\" может использовать только для одного устройства. Для других устройств опция будет автоматически отключена.", ELogStatus.Warning, true);
                        // Every existing row is cleared before the new row is added, so the new
                        // device ends up as the only one used for sale.
                        foreach (DataRowView drv in bsDSpecial)
                            drv["UseUTMSale"] = false;
                        bsDSpecial.EndEdit();
                    }
                    // AddNew makes the new row Current, so the assignments below fill that row.
                    bsDSpecial.AddNew();
                    (bsDSpecial.Current as DataRowView)["GUID"] = Guid.NewGuid().ToString();
                    (bsDSpecial.Current as DataRowView)["Name"] = tbDisplayName.Text;
                    (bsDSpecial.Current as DataRowView)["IPPort"] = tbIPPort.Text;
                    (bsDSpecial.Current as DataRowView)["UseUTMSale"] = chbUseUTMSale.Checked;
                    (bsDSpecial.Current as DataRowView)["ObjectID"] = (int)cbObjects.SelectedValue;
                    (bsDSpecial.Current as DataRowView)["VatGroupID"] = (int)cbVatGroups.SelectedValue;
                    (bsDSpecial.Current as DataRowView)["TaxSystem"] = (int)cbTaxSystem.SelectedValue;
                    (bsDSpecial.Current as DataRowView)["GroupID"] = GroupID;
                    (bsDSpecial.Current as DataRowView)["Status"] = true;
                    // Commits the new row so that it is part of the table published below.
                    bsDSpecial.EndEdit();
                    break;
                // In edit mode only the sale flags are written here. The other fields reach the
                // row through the bindings set in the Load handler.
                case 2:
                    // The GUID identifies the edited row, so the loop can keep its flag while
                    // clearing all others when it is checked.
                    var guid = (bsDSpecial.Current as DataRowView)["GUID"].ToString();
                    useUTMSale = bsDSpecial.Find("UseUTMSale", true);
                    // The warning appears whenever any row, the edited one included, already has
                    // the flag, even if the checkbox is clear. If no row has it, the loop is
                    // skipped and the edited row's flag comes only from its binding.
                    if (useUTMSale != -1)
                    {
                        AppLogs.MessageLog("Опция \"использовать для продажи\" может использовать только для одного устройства. Для других устройств опция будет автоматически отключена.", ELogStatus.Warning, false);
                        foreach (DataRowView drv in bsDSpecial)
                        {
                            if (guid != drv["GUID"].ToString())
                            {
                                if (chbUseUTMSale.Checked)
                                    drv["UseUTMSale"] = false;
                            }
                            else
                                drv["UseUTMSale"] = chbUseUTMSale.Checked;
                            // Each row is committed inside the loop as it is changed.
                            bsDSpecial.EndEdit();
                        }
                    }
                    break;
            }
            // The edited table is published to Devices before the dialog closes with OK.
            Devices.GetDevices = (DataTable)bsDSpecial.DataSource;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs once before the form is first shown. TypeChange and bsDSpecial must be set by then,
        /// since they decide whether the controls get bound.
        /// </summary>
        private void FDevicesEdit_Load(object sender, EventArgs e)
        {
            try
            {
                // These defaults are set first. In edit mode the bindings below replace them with
                // the row's values.
                cbVatGroups.SelectedValue = 4;
                cbTaxSystem.SelectedValue = 6;

                // Binding throws when the row lacks a column, such as a field added later. The
                // catch then asks the user to save again.
                switch (TypeChange)
                {
                    case 2:
                        // Each binding targets the current DataRowView, so the controls edit that
                        // row directly. Only IPPort updates on every change; the others use the
                        // default update mode.
                        tbDisplayName.DataBindings.Add("Text", bsDSpecial.Current, "Name");
                        tbIPPort.DataBindings.Add("Text", bsDSpecial.Current, "IPPort", true, DataSourceUpdateMode.OnPropertyChanged);
                        chbUseUTMSale.DataBindings.Add("Checked", bsDSpecial.Current, "UseUTMSale");
                        cbObjects.DataBindings.Add("SelectedValue", bsDSpecial.Current, "ObjectID");
                        cbVatGroups.DataBindings.Add("SelectedValue", bsDSpecial.Current, "VatGroupID");
                        cbTaxSystem.DataBindings.Add("SelectedValue", bsDSpecial.Current, "TaxSystem");
                        break;
                    default:
                        // A new device starts with object ID 1 preselected.
                        cbObjects.SelectedValue = 1;

                        break;
                }
            }
            catch
            {
                AppLogs.MessageLog("Обнаружены новые параметры для данного устройства. " +
                    "\nДля корректной работы потребуется пересохранить настройки данного оборудования." +
                    "", ELogStatus.Information, true);
            }
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base Form release its
        /// controls.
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
        /// Builds the layout and wires the Click handlers, the Load handler and KeyPreview. The
        /// constructor calls it before setting any combo box data source. tbIPPort starts as
        /// "localhost:8080", which CheckAddress reports as not an IP.
        /// </summary>
        private void InitializeComponent()
        {
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.lblVatGroups = new System.Windows.Forms.Label();
            this.cbVatGroups = new System.Windows.Forms.ComboBox();
            this.chbUseUTMSale = new System.Windows.Forms.CheckBox();
            this.lblObject = new System.Windows.Forms.Label();
            this.cbObjects = new System.Windows.Forms.ComboBox();
            this.lblIPPort = new System.Windows.Forms.Label();
            this.tbIPPort = new System.Windows.Forms.TextBox();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.cbTaxSystem = new System.Windows.Forms.ComboBox();
            this.lblTaxSystem = new System.Windows.Forms.Label();
            this.pBottomButtons.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 159);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new System.Drawing.Size(442, 50);
            this.pBottomButtons.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(257, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(182, 44);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.DarkOrange;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(182, 44);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.cbTaxSystem);
            this.tpGeneral.Controls.Add(this.lblTaxSystem);
            this.tpGeneral.Controls.Add(this.lblVatGroups);
            this.tpGeneral.Controls.Add(this.cbVatGroups);
            this.tpGeneral.Controls.Add(this.chbUseUTMSale);
            this.tpGeneral.Controls.Add(this.lblObject);
            this.tpGeneral.Controls.Add(this.cbObjects);
            this.tpGeneral.Controls.Add(this.lblIPPort);
            this.tpGeneral.Controls.Add(this.tbIPPort);
            this.tpGeneral.Controls.Add(this.tbDisplayName);
            this.tpGeneral.Controls.Add(this.lblDisplayName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(434, 133);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Основная";
            // 
            // lblVatGroups
            // 
            this.lblVatGroups.AutoSize = true;
            this.lblVatGroups.Location = new System.Drawing.Point(6, 87);
            this.lblVatGroups.Name = "lblVatGroups";
            this.lblVatGroups.Size = new System.Drawing.Size(109, 13);
            this.lblVatGroups.TabIndex = 45;
            this.lblVatGroups.Text = "НДС для товаров";
            // 
            // cbVatGroups
            // 
            this.cbVatGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVatGroups.FormattingEnabled = true;
            this.cbVatGroups.Location = new System.Drawing.Point(8, 103);
            this.cbVatGroups.Name = "cbVatGroups";
            this.cbVatGroups.Size = new System.Drawing.Size(205, 21);
            this.cbVatGroups.TabIndex = 44;
            // 
            // chbUseUTMSale
            // 
            this.chbUseUTMSale.AutoSize = true;
            this.chbUseUTMSale.BackColor = System.Drawing.Color.Transparent;
            this.chbUseUTMSale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chbUseUTMSale.FlatAppearance.BorderSize = 0;
            this.chbUseUTMSale.Location = new System.Drawing.Point(223, 65);
            this.chbUseUTMSale.Name = "chbUseUTMSale";
            this.chbUseUTMSale.Size = new System.Drawing.Size(189, 17);
            this.chbUseUTMSale.TabIndex = 43;
            this.chbUseUTMSale.Text = "Использовать для продажи";
            this.chbUseUTMSale.UseVisualStyleBackColor = false;
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Location = new System.Drawing.Point(6, 47);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(50, 13);
            this.lblObject.TabIndex = 24;
            this.lblObject.Text = "Объект";
            // 
            // cbObjects
            // 
            this.cbObjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbObjects.FormattingEnabled = true;
            this.cbObjects.Location = new System.Drawing.Point(8, 63);
            this.cbObjects.Name = "cbObjects";
            this.cbObjects.Size = new System.Drawing.Size(205, 21);
            this.cbObjects.TabIndex = 23;
            // 
            // lblIPPort
            // 
            this.lblIPPort.AutoSize = true;
            this.lblIPPort.Location = new System.Drawing.Point(220, 7);
            this.lblIPPort.Name = "lblIPPort";
            this.lblIPPort.Size = new System.Drawing.Size(85, 13);
            this.lblIPPort.TabIndex = 6;
            this.lblIPPort.Text = "УТМ (IP:Port)";
            // 
            // tbIPPort
            // 
            this.tbIPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbIPPort.Location = new System.Drawing.Point(223, 23);
            this.tbIPPort.MaxLength = 255;
            this.tbIPPort.Name = "tbIPPort";
            this.tbIPPort.Size = new System.Drawing.Size(205, 21);
            this.tbIPPort.TabIndex = 5;
            this.tbIPPort.Text = "localhost:8080";
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDisplayName.Location = new System.Drawing.Point(8, 23);
            this.tbDisplayName.MaxLength = 255;
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(205, 21);
            this.tbDisplayName.TabIndex = 2;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(6, 7);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(97, 13);
            this.lblDisplayName.TabIndex = 2;
            this.lblDisplayName.Text = "Имя устройства";
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpGeneral);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(442, 159);
            this.tcMain.TabIndex = 4;
            // 
            // cbTaxSystem
            // 
            this.cbTaxSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTaxSystem.FormattingEnabled = true;
            this.cbTaxSystem.Location = new System.Drawing.Point(223, 103);
            this.cbTaxSystem.Name = "cbTaxSystem";
            this.cbTaxSystem.Size = new System.Drawing.Size(205, 21);
            this.cbTaxSystem.TabIndex = 60;
            // 
            // lblTaxSystem
            // 
            this.lblTaxSystem.AutoSize = true;
            this.lblTaxSystem.Location = new System.Drawing.Point(221, 87);
            this.lblTaxSystem.Name = "lblTaxSystem";
            this.lblTaxSystem.Size = new System.Drawing.Size(103, 13);
            this.lblTaxSystem.TabIndex = 59;
            this.lblTaxSystem.Text = "СНО для товара";
            // 
            // FUTMEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 209);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.pBottomButtons);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FUTMEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "УТМ";
            this.Load += new System.EventHandler(this.FDevicesEdit_Load);
            this.pBottomButtons.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
