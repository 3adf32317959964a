/*
 * A Windows Forms dialog for editing one Devices_v2 record, which may be a fiscal printer, a
 * non-fiscal printer or a device meant for linking. The constructor attaches a fresh Connection
 * built from the device's own connection fields and builds the controls. It then sets captions
 * through TranslateUI and fills the combo boxes with device models, installed printers, tax
 * systems, code pages, pay types, receipt template types and receipt-print prompts. Last, it hides
 * the tax system choice for some countries. The device group decides which tabs stay and which
 * lists are filled. The Cancel button and the Escape key end the dialog with DialogResult.Cancel,
 * and committing a new model clears the stored IP port before LoadDeviceOptions_v2 runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LormeVan.Resources;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Krypton.Toolkit;


using LormeVan.DeviceManager;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    public partial class FDevicesEdit_v3 : Form
    {
        /// <summary>
        /// The record being edited; the constructor replaces its Connection, and
        /// cbTypeDevice_SelectionChangeCommitted writes to that Connection.
        /// </summary>
        Devices_v2 device;
        /// <summary>
        /// Snapshot of device.ID taken when the dialog is built.
        /// </summary>
        string deviceId;

        /// <summary>
        /// Wraps device.ModelFP and is the data source of cbTypeDevice, whose value is the model's
        /// ID.
        /// </summary>
        BindingSource bsDevices = new BindingSource();
        /// <summary>
        /// Wraps dtTemplates, whose Guid, FilePath and Name columns are added in the constructor.
        /// </summary>
        BindingSource bsTemplates = new BindingSource();
        DataTable dtTemplates = new DataTable();

        /// <summary>
        /// Snapshot of device.PrintGroups taken when the dialog is built.
        /// </summary>
        String printGroups;
        bool isLoadData;
        String json = "";
        string tmpFontName = "Courier New";
        float tmpFontSize = 8.25f;

        System.ComponentModel.IContainer components;
        Panel pBottomButtons;
        Button btnCancel;
        Button btnSave;
        TabPage tpGeneral;
        Label lblType;
        ComboBox cbTypeDevice;
        TextBox tbDisplayName;
        Label lblDisplayName;
        TabControl tcMain;
        TabPage tpReport;
        Button btnXReport;
        Button btnReportZ;
        NumericUpDown nudPriority;
        Label lblPriority;
        ComboBox cbPrintType;
        Label lblPrintType;
        TabPage tpTemplate;
        TableLayoutPanel tlpTemplate;
        TableLayoutPanel tlpDesign;
        TextBox tbHeader;
        TextBox tbDetails;
        TextBox tbFooter;
        DataGridView dgvTemplates;
        DataGridViewTextBoxColumn colGuid;
        DataGridViewTextBoxColumn colFilePath;
        DataGridViewTextBoxColumn colName;
        ToolTip ttMain;
        ContextMenuStrip cmsTemplate;
        GroupBox gbMoneyInOut;
        TabPage tpPrintGroups;
        TreeView tvGoodsGroups;
        Label lblSerialNumber;
        TextBox tbSerialNumber;
        TableLayoutPanel tlpPrintGroups;
        CheckBox chbAllPrintGroups;
        Button btnOpenDrawer;
        CheckBox chbNotFiscalPrint;
        ComboBox cbTaxSystem;
        Label lblTaxSystem;
        ContextMenuStrip cmsMain;
        ToolStripMenuItem tsmiCheckedAllGroups;
        ToolStripMenuItem tsmiNotCheckedAllGroups;
        Label lblDepartmentPOS;
        NumericUpDown nudDepartmentPOS;
        ComboBox cbPrinterName;
        TabPage tpOther;
        Panel pUserInfo;
        Label lblInfoOptions;
        TextBox tbUniqueCode;
        Label lblUserName;
        Label lblUserUniqueCode;
        TextBox tbUserName;
        PictureBox pbLogoDevice;
        Label lblPrinterName;
        CheckBox chbElectronicReceipt;
        TableLayoutPanel tlpOthers;
        Label lblTerminalID;
        Panel pVersionFFD;
        Label lblHelpVersionFFD;
        Label lblVersionFFD;
        ComboBox cbVersionFFD;
        Panel pLinkedDevice;
        ComboBox cbLinkedDevice;
        Label lblLinkedDevice;
        ComboBox cbCodePage;
        Label lblCodePage;
        Label lblForReceipt;
        ComboBox cbReceiptTemplateType;
        KryptonHeaderGroup khgTemplateRight;
        ButtonSpecHeaderGroup bshgNewTemplate;
        ButtonSpecHeaderGroup bshgOpenFolder;
        TableLayoutPanel tlpTemplateRight;
        ButtonSpecHeaderGroup bshgEditTemplate;
        KryptonHeaderGroup khgTemplateDetails;
        KryptonHeaderGroup khgTemplateHeader;
        KryptonHeaderGroup khgTemplateFooter;
        Panel pPayType;
        ComboBox cbPayType;
        Label lblPayType;
        Label lblInfoPayType;
        ButtonSpecHeaderGroup bshgTestTemplate;
        CheckBox chbIsPrintReports;
        TableLayoutPanel tlpCommon;
        KryptonTextBox ktbSumMoneyInOut;
        ButtonSpecAny bsaMoneyIn;
        ButtonSpecAny bsaMoneyOut;
        KryptonHeaderGroup khgConnection;
        ButtonSpecHeaderGroup bshgConnection;
        ButtonSpecHeaderGroup bshgTest;
        KryptonHeaderGroup bshgPosOptions;
        TableLayoutPanel tlpAdv;
        ButtonSpecHeaderGroup bshgDownloadDriver;
        KryptonTextBox tbPosTerminalID;
        ButtonSpecAny bsaHelpSerialNumberPos;
        ButtonSpecHeaderGroup bshgIsUnloadDriver;
        ButtonSpecHeaderGroup bshgHelp;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        TableLayoutPanel tlpOptions;
        CheckBox chbIsCut;
        Label lblOrganization;
        KryptonTextBox ktbOrganization;
        ButtonSpecAny bsaSelectOrganization;
        Panel panel1;
        Button btnFont;
        Label lblFont;
        Panel pnlRepSettings;
        Label lblWidthPaper;
        ComboBox cbWidthPaper;
        Panel pnlRepSettingsInfo;
        Label lblWidthPaperInfo;
        NumericUpDown nudRightMargin;
        NumericUpDown nudLeftMargin;
        Label lblRightMargin;
        Label lblLeftMargin;
        Label lblAskPrint;
        ComboBox cbAskPrint;
        ButtonSpecAny bsaClearOrganization;

        public FDevicesEdit_v3(Devices_v2 device)
        {
            this.device = device;

            // Copies the flat connection fields of the device (baud rate, COM, connect type, ID,
            // IP port, login, password, timeout) into a new Connection and sets it on the device,
            // replacing any Connection it already had.
            this.device.Connection = new Connection
            {
                BaudRate = device.BaudRate,
                COM = device.COM,
                ConnectType = device.ConnectType,
                DeviceID = device.ID,
                IPPort = device.IPPort,
                Login = device.Login,
                Password = device.Password,
                TimeOut = device.TimeOut
            };

            this.deviceId = device.ID;
            this.printGroups = device.PrintGroups;

            // InitializeComponent must run before any control is used. TranslateUI runs before the
            // printer loop below because it clears cbPrinterName and adds the "no printer" entry;
            // in this order installed printers are appended after that entry instead of being
            // erased.
            InitializeComponent();
            TranslateUI();

            bsDevices.DataSource = device.ModelFP;
            // Only the three listed groups are handled; for any other group the linked-device list
            // stays empty and all tabs remain.
            if (device.GroupID == EDeviceType.FiscalPrinter)
            {
                // Keeps active (Status true) devices of the LinkedDevice group only; ToList makes
                // a new list, so the Add below leaves AllDevices unchanged.
                List<Devices_v2> linkedDevices = Devices_v2.AllDevices.Where(d => d.Status && d.GroupID == EDeviceType.LinkedDevice).GetDeepClone().ToList();
                // Appends an entry with GUID "0" named Lang.БезПривязки, the "no link" choice, at
                // the end of the list.
                linkedDevices.Add(new Devices_v2 { GUID = "0", Name = Lang.БезПривязки, GroupID = EDeviceType.LinkedDevice }); ;

                cbLinkedDevice.DataSource = linkedDevices;
                cbLinkedDevice.ValueMember = "GUID";
                cbLinkedDevice.DisplayMember = "Name";
            }
            else if (device.GroupID == EDeviceType.NotFiscalPrinter)
            {
                // Runs after TranslateUI, so this title replaces the fiscal-registrator title set
                // there.
                this.Text = Lang.Принтеры;
            }
            else if (device.GroupID == EDeviceType.LinkedDevice)
            {
                // Setting Parent to null removes the print-groups and other tab pages from tcMain
                // for linked devices.
                tpPrintGroups.Parent = null;
                tpOther.Parent = null;
                this.Text = Lang.УстройстваДляПривязки;
            }

            // Each InstalledPrinters item is a printer name string, added after the placeholder
            // entry, so the placeholder stays at index 0.
            foreach (var printer in PrinterSettings.InstalledPrinters)
            {
                cbPrinterName.Items.Add(printer);
            }

            cbTypeDevice.DataSource = bsDevices;
            cbTypeDevice.ValueMember = "ID";
            cbTypeDevice.DisplayMember = "Name";

            // Item order gives the print type index: 0 is fiscal, 1 is service.
            string[] printTypes = { Lang.Фискальный, Lang.Служебный };
            cbPrintType.Items.Clear();
            cbPrintType.Items.AddRange(printTypes);

            //Настройки
            List<ItemType> taxTypes = ItemType.TaxTypes().ToList();
            // Adds, after the standard tax types, an entry built with 0 and Value "-1" that stands
            // for working with a single tax system.
            taxTypes.Add(new ItemType(0, Lang.РаботаСОднойСНО) { Value = "-1" });

            cbTaxSystem.DataSource = taxTypes;
            cbTaxSystem.ValueMember = "ID";
            cbTaxSystem.DisplayMember = "Name";

            // For the code page and pay type boxes the value and display members are set before
            // the data source is assigned.
            cbCodePage.ValueMember = "ID";
            cbCodePage.DisplayMember = "Name";
            cbCodePage.DataSource = Devices_v2.CodePages;

            cbPayType.ValueMember = "ID";
            cbPayType.DisplayMember = "Name";
            cbPayType.DataSource = ItemType.GetPayTypes();

            cbReceiptTemplateType.DataSource = ItemType.GetReceiptTemplateTypes();
            cbReceiptTemplateType.ValueMember = "ID";
            cbReceiptTemplateType.DisplayMember = "Name";

            // Columns added by name only are of type string; the table is then wrapped by
            // bsTemplates.
            dtTemplates.TableName = "Templates";
            dtTemplates.Columns.Add("Guid");
            dtTemplates.Columns.Add("FilePath");
            dtTemplates.Columns.Add("Name");
            bsTemplates.DataSource = dtTemplates;


            cbAskPrint.ValueMember = "ID";
            cbAskPrint.DisplayMember = "Name";
            // The prompt choices run 0 to 4: never ask, always, cash payment, card payment, and
            // manual choice at payment.
            cbAskPrint.DataSource = new List<ItemType>() 
            { 
                new ItemType(0, Lang.НеСпрашивать),
                new ItemType(1, Lang.Всегда),
                new ItemType(2, Lang.CashPay),
                new ItemType(3, Lang.PayCard),
                new ItemType(4, "Ручной выбор при оплате")
            };

            // Runs after cbTaxSystem is bound, so the country setting can hide it and its label.
            RegionalOptions();
         }

        #region Методы
        /// <summary>
        /// Fills captions and tooltips from Lang resources, grouped by tab; besides text it resets
        /// the cbPrinterName items to the placeholder entry only.
        /// </summary>
        void TranslateUI()
        {
            btnCancel.Text = Lang.Cancel;
            btnSave.Text = Lang.Save;

            //General
            tpGeneral.Text = Lang.Основная;
            lblType.Text = Lang.ФискальныйРегистратор;
            lblDisplayName.Text = Lang.ИмяУстройства;
            lblSerialNumber.Text = Lang.СерийныйФРИлиФН;
            ttMain.SetToolTip(lblSerialNumber, Lang.ИспользуетсяПриПередачеВУТМДляЕГАИС);
            lblCodePage.Text = Lang.КодоваяСтраница;
            lblPrinterName.Text = Lang.Принтер;
            // After this the printer list holds just Lang.ПринтерНеВыбран at index 0.
            cbPrinterName.Items.Clear();
            cbPrinterName.Items.AddRange(new object[] { Lang.ПринтерНеВыбран });
            bshgIsUnloadDriver.Text = Lang.ВыгружатьДрайвер;

            lblDepartmentPOS.Text = Lang.ОтделPOS;
            ttMain.SetToolTip(lblDepartmentPOS, Lang.НомерОтделаДляПередачиВБанковскийТерминал);
            lblPrintType.Text = Lang.ТипЧека;
            lblPriority.Text = Lang.Приоритет;
            chbNotFiscalPrint.Text = Lang.ИспользоватьТолькоДляНефискальнойПечати;
            ttMain.SetToolTip(nudDepartmentPOS, Lang.НомерОтделаДляПередачиВБанковскийТерминал);
            ttMain.SetToolTip(lblTaxSystem, Lang.СистемаНалогооблажения);
            bshgDownloadDriver.Text = Lang.СкачатьДрайвера;


            //Management
            tpReport.Text = Lang.Управление;
            btnOpenDrawer.Text = Lang.ОткрытьДЯ;
            ttMain.SetToolTip(btnOpenDrawer, Lang.OpenDrawer);
            btnXReport.Text = Lang.ReportX;
            btnReportZ.Text = Lang.ReportZ;
            gbMoneyInOut.Text = Lang.ВнесениеВыплата;
            bsaMoneyOut.Text = Lang.MoneyOut;
            bsaMoneyIn.Text = Lang.MoneyIn;


            //Template
            tpTemplate.Text = Lang.Шаблон;
            colName.HeaderText = Lang.Шаблон;

            //PrintGroups
            tpPrintGroups.Text = Lang.ГруппыТоваров;
            chbAllPrintGroups.Text = Lang.ВсеГруппыТоваровПередаютсяНаПечать;
            ttMain.SetToolTip(chbAllPrintGroups, Lang.ВсеГруппыТоваровПередаютсяНаПечать);


            tsmiCheckedAllGroups.Text = Lang.ОтметитьВсеГруппы;
            tsmiNotCheckedAllGroups.Text = Lang.СнятьОтметкиСоВсехГрупп;

            //Other
            tpOther.Text = Lang.Разное;
            lblLinkedDevice.Text = Lang.СвязатьСУстройством;



            lblTerminalID.Text = Lang.IDPOSТерминала;
            lblInfoOptions.Text = Lang.ЕслиДанныеЗаполненыПрограммаНеБудетПолучатьИнформациюИзКарточкиПользователяДляПередачиВФРАБудетИспользоватьВведенныеДанные;
            chbElectronicReceipt.Text = Lang.БезПечатиЧекаТолькоЭлектронныйЧекПриНаличииEmailИлиНомераТелефона;
            lblUserName.Text = Lang.ФИОКассира;
            lblUserUniqueCode.Text = Lang.ИННКассира;
            lblHelpVersionFFD.Text = Lang.ТолькоДляФРВикиПринт;
            lblVersionFFD.Text = Lang.ВерсияФФД;
            lblAskPrint.Text = Lang.ВыводитьЗапросНаПечатьЧека;

            // Default title; the constructor later replaces it for non-fiscal printers and linked
            // devices.
            this.Text = Lang.ФискальныйРегистратор;
        }

        /// <summary>
        /// Reads CurrentSettings_v2.Country as a COUNTRY value. For Belarus, Kyrgyzstan, Armenia,
        /// Uzbekistan and Russia it hides the tax system combo box and its label; for any other
        /// value both stay visible, as there is no default branch.
        /// </summary>
        void RegionalOptions()
        {
            COUNTRY country = (COUNTRY)CurrentSettings_v2.Country;
            switch (country)
            {
                case COUNTRY.Беларусь:
                case COUNTRY.Kyrgyzstan:
                case COUNTRY.Armenia:
                case COUNTRY.Узбекистан:
                case COUNTRY.Россия:
                    cbTaxSystem.Visible = false;
                    lblTaxSystem.Visible = false;
                    break;
            }
        }
        #endregion

        #region IFDevice
        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it and returns Cancel to the
        /// caller.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Доп. обработчики
        /// <summary>
        /// Обработчик клавиатуры
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Calls the base first so KeyDown handlers still run; only Escape is acted on, which
            // ends the dialog like the Cancel button.
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void cbTypeDevice_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Clears the IP port kept on the Connection so the newly chosen model starts without
            // the previous model's port, then reloads the option controls.
            device.Connection.IPPort = String.Empty;
            LoadDeviceOptions_v2();
        }
        #endregion
    }
}
