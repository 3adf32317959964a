/*
 * A modal dialog that edits a TransportType3 object in place through two-way Windows Forms data
 * bindings. The constructor builds the controls, then binds each text box's Text to one property
 * of the object and binds the type combo box's SelectedValue to TRANSPORT_TYPE, with choices drawn
 * from a fixed enum-to-label dictionary. Because every binding writes back on each change, edits
 * land in the object immediately, and the shown code has no step that rolls them back when the
 * dialog is cancelled. The save button only sets DialogResult.OK, and the close button carries
 * DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.Resources;
using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms
{
    public class fTransport : ThemeForm
    {
        /// <summary>
        /// Container for designer components, disposed by Dispose only when it is non-null.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tlpTransport;
        private TextBox tbTRAN_UNLOADPOINT;
        private TextBox tbTRAN_LOADPOINT;
        private TextBox tbTRAN_REDIRECT;
        private ComboBox cbTRANSPORT_TYPE;
        private TableLayoutPanel tlpForm;
        private FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton kbSave;
        private Krypton.Toolkit.KryptonButton kbClose;
        private Krypton.Toolkit.KryptonGroupBox kgbMain;
        private Krypton.Toolkit.KryptonGroupBox kgbCompanyName;
        private Krypton.Toolkit.KryptonTextBox ktbTRAN_COMPANY;
        private TableLayoutPanel tlpCompany;
        private Krypton.Toolkit.KryptonGroupBox kgbTransferType;
        private Krypton.Toolkit.KryptonTextBox ktbTRAN_TYPE;
        private Krypton.Toolkit.KryptonGroupBox kgbTransport;
        private Krypton.Toolkit.KryptonGroupBox kgbTransportType;
        private Krypton.Toolkit.KryptonGroupBox kgbTransportRegNumber;
        private Krypton.Toolkit.KryptonTextBox ktbTRANSPORT_REGNUMBER;
        private Krypton.Toolkit.KryptonGroupBox kgbTrailer;
        private Krypton.Toolkit.KryptonTextBox ktbTRAN_TRAILER;
        private Krypton.Toolkit.KryptonGroupBox kgbDriver;
        private Krypton.Toolkit.KryptonTextBox ktbTRAN_DRIVER;
        private Krypton.Toolkit.KryptonGroupBox kgbCustomers;
        private Krypton.Toolkit.KryptonTextBox ktbTRAN_CUSTOMER;
        private Krypton.Toolkit.KryptonGroupBox kgbLoadPoint;
        private Krypton.Toolkit.KryptonGroupBox kgbUnload;
        private Krypton.Toolkit.KryptonGroupBox kgbRedirect;
        private Krypton.Toolkit.KryptonGroupBox kgbForwarder;
        private Krypton.Toolkit.KryptonTextBox ktbTRAN_FORWARDER;

        public fTransport(TransportType3 transport)
        {
            // Must run before the bindings below, because they are added to controls that this
            // call creates.
            this.InitializeComponent();
            // OnPropertyChanged pushes each change of Text to the object as it happens, rather
            // than waiting for the control to validate; formatting is disabled, so the raw string
            // is passed.
            ktbTRANSPORT_REGNUMBER.DataBindings.Add("Text", transport, nameof (TransportType3.TRANSPORT_REGNUMBER), false, DataSourceUpdateMode.OnPropertyChanged);
            tbTRAN_UNLOADPOINT.DataBindings.Add("Text", transport, nameof (TransportType3.TRAN_UNLOADPOINT), false, DataSourceUpdateMode.OnPropertyChanged);
            tbTRAN_LOADPOINT.DataBindings.Add("Text", transport, nameof (TransportType3.TRAN_LOADPOINT), false, DataSourceUpdateMode.OnPropertyChanged);
            ktbTRAN_DRIVER.DataBindings.Add("Text", transport, nameof (TransportType3.TRAN_DRIVER), false, DataSourceUpdateMode.OnPropertyChanged);
            ktbTRAN_CUSTOMER.DataBindings.Add("Text", transport, nameof (TransportType3.TRAN_CUSTOMER), false, DataSourceUpdateMode.OnPropertyChanged);
            ktbTRAN_TRAILER.DataBindings.Add("Text", transport, nameof (TransportType3.TRAN_TRAILER), false, DataSourceUpdateMode.OnPropertyChanged);
            ktbTRAN_COMPANY.DataBindings.Add("Text", transport, nameof (TransportType3.TRAN_COMPANY), false, DataSourceUpdateMode.OnPropertyChanged);
            ktbTRAN_TYPE.DataBindings.Add("Text", transport, nameof (TransportType3.TRAN_TYPE), false, DataSourceUpdateMode.OnPropertyChanged);
            ktbTRAN_FORWARDER.DataBindings.Add("Text", transport, nameof (TransportType3.TRAN_FORWARDER), false, DataSourceUpdateMode.OnPropertyChanged);
            tbTRAN_REDIRECT.DataBindings.Add("Text", transport, nameof (TransportType3.TRAN_REDIRECT), false, DataSourceUpdateMode.OnPropertyChanged);
            // Maps each WbCTransportType key to its display label; four labels come from Lang
            // resources and the railway label is a literal.
            var keyValuePairList = new System.Collections.Generic.Dictionary<WbCTransportType, string>()
            {
                {
                    WbCTransportType.car,
                    Lang.Автомобиль
                },
                {
                    WbCTransportType.ship,
                    Lang.Корабль
                },
                {
                    WbCTransportType.railway,
                    "Железная дорога"
                },
                {
                    WbCTransportType.aircraft,
                    Lang.Самолёт
                },
                {
                    WbCTransportType.other,
                    Lang.Другое
                }
            };
            // "Value" and "Key" name the KeyValuePair properties exposed when the BindingSource
            // enumerates the dictionary.
            this.cbTRANSPORT_TYPE.DisplayMember = "Value";
            this.cbTRANSPORT_TYPE.ValueMember = "Key";
            this.cbTRANSPORT_TYPE.DataSource = (object) new BindingSource((object) keyValuePairList, (string) null);
            // Added after DataSource so that SelectedValue resolves through the Key member, and
            // the chosen enum key is written back to TRANSPORT_TYPE.
            this.cbTRANSPORT_TYPE.DataBindings.Add("SelectedValue", (object) transport, nameof (TransportType3.TRANSPORT_TYPE), false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog with OK; no validation happens here, since
        /// the values are already in the bound object.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) => this.DialogResult = DialogResult.OK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// tlpForm stacks a 50px button bar, a 68px company group and the transport group, which
        /// fills the rest. Inside it, tlpTransport has four 56px rows for single-line fields and
        /// two 50% rows for the multiline load, unload and redirect boxes, each capped at 2000
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (fTransport));
            tlpTransport = new TableLayoutPanel();
            kgbRedirect = new Krypton.Toolkit.KryptonGroupBox();
            tbTRAN_REDIRECT = new TextBox();
            kgbTransportType = new Krypton.Toolkit.KryptonGroupBox();
            cbTRANSPORT_TYPE = new ComboBox();
            kgbTransportRegNumber = new Krypton.Toolkit.KryptonGroupBox();
            ktbTRANSPORT_REGNUMBER = new Krypton.Toolkit.KryptonTextBox();
            kgbTrailer = new Krypton.Toolkit.KryptonGroupBox();
            ktbTRAN_TRAILER = new Krypton.Toolkit.KryptonTextBox();
            kgbCustomers = new Krypton.Toolkit.KryptonGroupBox();
            ktbTRAN_CUSTOMER = new Krypton.Toolkit.KryptonTextBox();
            kgbDriver = new Krypton.Toolkit.KryptonGroupBox();
            ktbTRAN_DRIVER = new Krypton.Toolkit.KryptonTextBox();
            kgbUnload = new Krypton.Toolkit.KryptonGroupBox();
            tbTRAN_UNLOADPOINT = new TextBox();
            kgbLoadPoint = new Krypton.Toolkit.KryptonGroupBox();
            tbTRAN_LOADPOINT = new TextBox();
            tlpForm = new TableLayoutPanel();
            flpTop = new FlowLayoutPanel();
            kbSave = new Krypton.Toolkit.KryptonButton();
            kbClose = new Krypton.Toolkit.KryptonButton();
            kgbMain = new Krypton.Toolkit.KryptonGroupBox();
            tlpCompany = new TableLayoutPanel();
            kgbCompanyName = new Krypton.Toolkit.KryptonGroupBox();
            ktbTRAN_COMPANY = new Krypton.Toolkit.KryptonTextBox();
            kgbTransferType = new Krypton.Toolkit.KryptonGroupBox();
            ktbTRAN_TYPE = new Krypton.Toolkit.KryptonTextBox();
            kgbTransport = new Krypton.Toolkit.KryptonGroupBox();
            kgbForwarder = new Krypton.Toolkit.KryptonGroupBox();
            ktbTRAN_FORWARDER = new Krypton.Toolkit.KryptonTextBox();
            tlpTransport.SuspendLayout();
            kgbRedirect.BeginInit();
            kgbRedirect.Panel.BeginInit();
            kgbRedirect.Panel.SuspendLayout();
            kgbRedirect.SuspendLayout();
            kgbTransportType.BeginInit();
            kgbTransportType.Panel.BeginInit();
            kgbTransportType.Panel.SuspendLayout();
            kgbTransportType.SuspendLayout();
            kgbTransportRegNumber.BeginInit();
            kgbTransportRegNumber.Panel.BeginInit();
            kgbTransportRegNumber.Panel.SuspendLayout();
            kgbTransportRegNumber.SuspendLayout();
            kgbTrailer.BeginInit();
            kgbTrailer.Panel.BeginInit();
            kgbTrailer.Panel.SuspendLayout();
            kgbTrailer.SuspendLayout();
            kgbCustomers.BeginInit();
            kgbCustomers.Panel.BeginInit();
            kgbCustomers.Panel.SuspendLayout();
            kgbCustomers.SuspendLayout();
            kgbDriver.BeginInit();
            kgbDriver.Panel.BeginInit();
            kgbDriver.Panel.SuspendLayout();
            kgbDriver.SuspendLayout();
            kgbUnload.BeginInit();
            kgbUnload.Panel.BeginInit();
            kgbUnload.Panel.SuspendLayout();
            kgbUnload.SuspendLayout();
            kgbLoadPoint.BeginInit();
            kgbLoadPoint.Panel.BeginInit();
            kgbLoadPoint.Panel.SuspendLayout();
            kgbLoadPoint.SuspendLayout();
            tlpForm.SuspendLayout();
            flpTop.SuspendLayout();
            kgbMain.BeginInit();
            kgbMain.Panel.BeginInit();
            kgbMain.Panel.SuspendLayout();
            kgbMain.SuspendLayout();
            tlpCompany.SuspendLayout();
            kgbCompanyName.BeginInit();
            kgbCompanyName.Panel.BeginInit();
            kgbCompanyName.Panel.SuspendLayout();
            kgbCompanyName.SuspendLayout();
            kgbTransferType.BeginInit();
            kgbTransferType.Panel.BeginInit();
            kgbTransferType.Panel.SuspendLayout();
            kgbTransferType.SuspendLayout();
            kgbTransport.BeginInit();
            kgbTransport.Panel.BeginInit();
            kgbTransport.Panel.SuspendLayout();
            kgbTransport.SuspendLayout();
            kgbForwarder.BeginInit();
            kgbForwarder.Panel.BeginInit();
            kgbForwarder.Panel.SuspendLayout();
            kgbForwarder.SuspendLayout();
            SuspendLayout();
            // 
            // tlpTransport
            // 
            tlpTransport.BackColor = Color.Transparent;
            tlpTransport.ColumnCount = 2;
            tlpTransport.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpTransport.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpTransport.Controls.Add(kgbTransportType, 0, 0);
            tlpTransport.Controls.Add(kgbTransportRegNumber, 1, 0);
            tlpTransport.Controls.Add(kgbTrailer, 0, 1);
            tlpTransport.Controls.Add(kgbCustomers, 0, 2);
            tlpTransport.Controls.Add(kgbDriver, 0, 3);
            tlpTransport.Controls.Add(kgbUnload, 1, 4);
            tlpTransport.Controls.Add(kgbLoadPoint, 0, 4);
            tlpTransport.Controls.Add(kgbForwarder, 1, 3);
            tlpTransport.Controls.Add(kgbRedirect, 0, 5);
            tlpTransport.Dock = DockStyle.Fill;
            tlpTransport.Location = new Point(0, 0);
            tlpTransport.Margin = new Padding(2);
            tlpTransport.Name = "tlpTransport";
            tlpTransport.Padding = new Padding(2);
            tlpTransport.RowCount = 6;
            tlpTransport.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            tlpTransport.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            tlpTransport.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            tlpTransport.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            tlpTransport.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpTransport.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpTransport.Size = new Size(583, 375);
            tlpTransport.TabIndex = 0;
            // 
            // kgbRedirect
            // 
            tlpTransport.SetColumnSpan(kgbRedirect, 2);
            kgbRedirect.Dock = DockStyle.Fill;
            kgbRedirect.Location = new Point(5, 302);
            kgbRedirect.Name = "kgbRedirect";
            kgbRedirect.Panel.Controls.Add(tbTRAN_REDIRECT);
            kgbRedirect.Size = new Size(573, 68);
            kgbRedirect.StateCommon.Back.Color1 = Color.White;
            kgbRedirect.TabIndex = 42;
            kgbRedirect.Values.Heading = "Перенаправление";
            // 
            // tbTRAN_REDIRECT
            // 
            tbTRAN_REDIRECT.BorderStyle = BorderStyle.None;
            tbTRAN_REDIRECT.Dock = DockStyle.Fill;
            tbTRAN_REDIRECT.Font = new Font("Verdana", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            tbTRAN_REDIRECT.Location = new Point(0, 0);
            tbTRAN_REDIRECT.Margin = new Padding(0, 0, 2, 0);
            tbTRAN_REDIRECT.MaxLength = 2000;
            tbTRAN_REDIRECT.Multiline = true;
            tbTRAN_REDIRECT.Name = "tbTRAN_REDIRECT";
            tbTRAN_REDIRECT.Size = new Size(569, 44);
            tbTRAN_REDIRECT.TabIndex = 34;
            // 
            // kgbTransportType
            // 
            kgbTransportType.Dock = DockStyle.Fill;
            kgbTransportType.Location = new Point(5, 5);
            kgbTransportType.Name = "kgbTransportType";
            kgbTransportType.Panel.Controls.Add(cbTRANSPORT_TYPE);
            kgbTransportType.Size = new Size(283, 50);
            kgbTransportType.StateCommon.Back.Color1 = Color.White;
            kgbTransportType.TabIndex = 23;
            kgbTransportType.Values.Heading = "Тип";
            // 
            // cbTRANSPORT_TYPE
            // 
            cbTRANSPORT_TYPE.Dock = DockStyle.Fill;
            cbTRANSPORT_TYPE.FlatStyle = FlatStyle.Flat;
            cbTRANSPORT_TYPE.FormattingEnabled = true;
            cbTRANSPORT_TYPE.Location = new Point(0, 0);
            cbTRANSPORT_TYPE.Margin = new Padding(0);
            cbTRANSPORT_TYPE.Name = "cbTRANSPORT_TYPE";
            cbTRANSPORT_TYPE.Size = new Size(279, 21);
            cbTRANSPORT_TYPE.TabIndex = 36;
            // 
            // kgbTransportRegNumber
            // 
            kgbTransportRegNumber.Dock = DockStyle.Fill;
            kgbTransportRegNumber.Location = new Point(294, 5);
            kgbTransportRegNumber.Name = "kgbTransportRegNumber";
            kgbTransportRegNumber.Panel.Controls.Add(ktbTRANSPORT_REGNUMBER);
            kgbTransportRegNumber.Size = new Size(284, 50);
            kgbTransportRegNumber.StateCommon.Back.Color1 = Color.White;
            kgbTransportRegNumber.TabIndex = 36;
            kgbTransportRegNumber.Values.Heading = "Рег.номер";
            // 
            // ktbTRANSPORT_REGNUMBER
            // 
            ktbTRANSPORT_REGNUMBER.Dock = DockStyle.Fill;
            ktbTRANSPORT_REGNUMBER.Location = new Point(0, 0);
            ktbTRANSPORT_REGNUMBER.Name = "ktbTRANSPORT_REGNUMBER";
            ktbTRANSPORT_REGNUMBER.Size = new Size(280, 23);
            ktbTRANSPORT_REGNUMBER.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbTRANSPORT_REGNUMBER.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbTRANSPORT_REGNUMBER.TabIndex = 0;
            // 
            // kgbTrailer
            // 
            tlpTransport.SetColumnSpan(kgbTrailer, 2);
            kgbTrailer.Dock = DockStyle.Fill;
            kgbTrailer.Location = new Point(5, 61);
            kgbTrailer.Name = "kgbTrailer";
            kgbTrailer.Panel.Controls.Add(ktbTRAN_TRAILER);
            kgbTrailer.Size = new Size(573, 50);
            kgbTrailer.StateCommon.Back.Color1 = Color.White;
            kgbTrailer.TabIndex = 37;
            kgbTrailer.Values.Heading = "Прицеп";
            // 
            // ktbTRAN_TRAILER
            // 
            ktbTRAN_TRAILER.Dock = DockStyle.Fill;
            ktbTRAN_TRAILER.Location = new Point(0, 0);
            ktbTRAN_TRAILER.Name = "ktbTRAN_TRAILER";
            ktbTRAN_TRAILER.Size = new Size(569, 23);
            ktbTRAN_TRAILER.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbTRAN_TRAILER.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbTRAN_TRAILER.TabIndex = 0;
            // 
            // kgbCustomers
            // 
            tlpTransport.SetColumnSpan(kgbCustomers, 2);
            kgbCustomers.Dock = DockStyle.Fill;
            kgbCustomers.Location = new Point(5, 117);
            kgbCustomers.Name = "kgbCustomers";
            kgbCustomers.Panel.Controls.Add(ktbTRAN_CUSTOMER);
            kgbCustomers.Size = new Size(573, 50);
            kgbCustomers.StateCommon.Back.Color1 = Color.White;
            kgbCustomers.TabIndex = 38;
            kgbCustomers.Values.Heading = "Заказчики";
            // 
            // ktbTRAN_CUSTOMER
            // 
            ktbTRAN_CUSTOMER.Dock = DockStyle.Fill;
            ktbTRAN_CUSTOMER.Location = new Point(0, 0);
            ktbTRAN_CUSTOMER.Name = "ktbTRAN_CUSTOMER";
            ktbTRAN_CUSTOMER.Size = new Size(569, 23);
            ktbTRAN_CUSTOMER.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbTRAN_CUSTOMER.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbTRAN_CUSTOMER.TabIndex = 0;
            // 
            // kgbDriver
            // 
            kgbDriver.Dock = DockStyle.Fill;
            kgbDriver.Location = new Point(5, 173);
            kgbDriver.Name = "kgbDriver";
            kgbDriver.Panel.Controls.Add(ktbTRAN_DRIVER);
            kgbDriver.Size = new Size(283, 50);
            kgbDriver.StateCommon.Back.Color1 = Color.White;
            kgbDriver.TabIndex = 39;
            kgbDriver.Values.Heading = "Водитель";
            // 
            // ktbTRAN_DRIVER
            // 
            ktbTRAN_DRIVER.Dock = DockStyle.Fill;
            ktbTRAN_DRIVER.Location = new Point(0, 0);
            ktbTRAN_DRIVER.Name = "ktbTRAN_DRIVER";
            ktbTRAN_DRIVER.Size = new Size(279, 23);
            ktbTRAN_DRIVER.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbTRAN_DRIVER.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbTRAN_DRIVER.TabIndex = 0;
            // 
            // kgbUnload
            // 
            kgbUnload.Dock = DockStyle.Fill;
            kgbUnload.Location = new Point(294, 229);
            kgbUnload.Name = "kgbUnload";
            kgbUnload.Panel.Controls.Add(tbTRAN_UNLOADPOINT);
            kgbUnload.Size = new Size(284, 67);
            kgbUnload.StateCommon.Back.Color1 = Color.White;
            kgbUnload.TabIndex = 41;
            kgbUnload.Values.Heading = "Место разгрузки";
            // 
            // tbTRAN_UNLOADPOINT
            // 
            tbTRAN_UNLOADPOINT.BorderStyle = BorderStyle.None;
            tbTRAN_UNLOADPOINT.Dock = DockStyle.Fill;
            tbTRAN_UNLOADPOINT.Font = new Font("Verdana", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            tbTRAN_UNLOADPOINT.Location = new Point(0, 0);
            tbTRAN_UNLOADPOINT.Margin = new Padding(0, 0, 2, 0);
            tbTRAN_UNLOADPOINT.MaxLength = 2000;
            tbTRAN_UNLOADPOINT.Multiline = true;
            tbTRAN_UNLOADPOINT.Name = "tbTRAN_UNLOADPOINT";
            tbTRAN_UNLOADPOINT.Size = new Size(280, 43);
            tbTRAN_UNLOADPOINT.TabIndex = 33;
            // 
            // kgbLoadPoint
            // 
            kgbLoadPoint.Dock = DockStyle.Fill;
            kgbLoadPoint.Location = new Point(5, 229);
            kgbLoadPoint.Name = "kgbLoadPoint";
            kgbLoadPoint.Panel.Controls.Add(tbTRAN_LOADPOINT);
            kgbLoadPoint.Size = new Size(283, 67);
            kgbLoadPoint.StateCommon.Back.Color1 = Color.White;
            kgbLoadPoint.TabIndex = 40;
            kgbLoadPoint.Values.Heading = "Место подгрузки";
            // 
            // tbTRAN_LOADPOINT
            // 
            tbTRAN_LOADPOINT.BorderStyle = BorderStyle.None;
            tbTRAN_LOADPOINT.Dock = DockStyle.Fill;
            tbTRAN_LOADPOINT.Font = new Font("Verdana", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            tbTRAN_LOADPOINT.Location = new Point(0, 0);
            tbTRAN_LOADPOINT.Margin = new Padding(0, 0, 2, 0);
            tbTRAN_LOADPOINT.MaxLength = 2000;
            tbTRAN_LOADPOINT.Multiline = true;
            tbTRAN_LOADPOINT.Name = "tbTRAN_LOADPOINT";
            tbTRAN_LOADPOINT.Size = new Size(279, 43);
            tbTRAN_LOADPOINT.TabIndex = 32;
            // 
            // tlpForm
            // 
            tlpForm.BackColor = Color.Transparent;
            tlpForm.ColumnCount = 1;
            tlpForm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpForm.Controls.Add(flpTop, 0, 0);
            tlpForm.Controls.Add(kgbMain, 0, 1);
            tlpForm.Controls.Add(kgbTransport, 0, 2);
            tlpForm.Dock = DockStyle.Fill;
            tlpForm.Location = new Point(3, 0);
            tlpForm.Name = "tlpForm";
            tlpForm.RowCount = 3;
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 68F));
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpForm.Size = new Size(593, 523);
            tlpForm.TabIndex = 1;
            // 
            // flpTop
            // 
            flpTop.BackColor = Color.Transparent;
            flpTop.Controls.Add(kbSave);
            flpTop.Controls.Add(kbClose);
            flpTop.Dock = DockStyle.Fill;
            flpTop.Location = new Point(0, 0);
            flpTop.Margin = new Padding(0);
            flpTop.Name = "flpTop";
            flpTop.Size = new Size(593, 50);
            flpTop.TabIndex = 59;
            // 
            // kbSave
            // 
            kbSave.Cursor = Cursors.Hand;
            kbSave.Location = new Point(3, 3);
            kbSave.Name = "kbSave";
            kbSave.OverrideDefault.Back.Color1 = Color.White;
            kbSave.OverrideDefault.Back.Color2 = Color.White;
            kbSave.OverrideDefault.Border.Color1 = Color.Gainsboro;
            kbSave.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbSave.Size = new Size(179, 44);
            kbSave.StateCommon.Back.Color1 = Color.White;
            kbSave.StateCommon.Back.Color2 = Color.White;
            kbSave.StateCommon.Border.Color1 = Color.Gainsboro;
            kbSave.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbSave.StateCommon.Border.Rounding = 20F;
            kbSave.StateCommon.Content.ShortText.Font = new Font("Segoe UI Variable Display", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            kbSave.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            kbSave.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            kbSave.StateTracking.Back.Color1 = Color.Transparent;
            kbSave.StateTracking.Border.Color1 = Color.DarkOrange;
            kbSave.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbSave.StateTracking.Border.Rounding = 20F;
            kbSave.TabIndex = 21;
            kbSave.Values.Image = (Image) resources.GetObject("kbSave.Values.Image");
            kbSave.Values.Text = "Выбрать и закрыть";
            kbSave.Click += new EventHandler(btnSave_Click);
            // 
            // kbClose
            // 
            kbClose.Cursor = Cursors.Hand;
            kbClose.DialogResult = DialogResult.Cancel;
            kbClose.Location = new Point(188, 3);
            kbClose.Name = "kbClose";
            kbClose.OverrideDefault.Back.Color1 = Color.Transparent;
            kbClose.OverrideDefault.Back.Color2 = Color.Transparent;
            kbClose.OverrideDefault.Border.Color1 = Color.Gainsboro;
            kbClose.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbClose.OverrideDefault.Border.Rounding = 20F;
            kbClose.Size = new Size(94, 44);
            kbClose.StateCommon.Back.Color1 = Color.Transparent;
            kbClose.StateCommon.Back.Color2 = Color.Transparent;
            kbClose.StateCommon.Border.Color1 = Color.Gainsboro;
            kbClose.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbClose.StateCommon.Border.Rounding = 20F;
            kbClose.StateCommon.Content.ShortText.Font = new Font("Segoe UI Variable Display", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            kbClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            kbClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            kbClose.StateTracking.Back.Color1 = Color.Transparent;
            kbClose.StateTracking.Border.Color1 = Color.Firebrick;
            kbClose.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbClose.StateTracking.Border.Rounding = 20F;
            kbClose.TabIndex = 22;
            kbClose.Values.Text = "Закрыть";
            // 
            // kgbMain
            // 
            kgbMain.Dock = DockStyle.Fill;
            kgbMain.Location = new Point(3, 53);
            kgbMain.Name = "kgbMain";
            // 
            // kgbMain.Panel
            // 
            kgbMain.Panel.Controls.Add(tlpCompany);
            kgbMain.Size = new Size(587, 62);
            kgbMain.StateCommon.Back.Color1 = Color.White;
            kgbMain.TabIndex = 60;
            kgbMain.Values.Heading = "";
            // 
            // tlpCompany
            // 
            tlpCompany.ColumnCount = 2;
            tlpCompany.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55.31587F));
            tlpCompany.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 44.68413F));
            tlpCompany.Controls.Add(kgbCompanyName, 0, 0);
            tlpCompany.Controls.Add(kgbTransferType, 1, 0);
            tlpCompany.Dock = DockStyle.Fill;
            tlpCompany.Location = new Point(0, 0);
            tlpCompany.Name = "tlpCompany";
            tlpCompany.RowCount = 2;
            tlpCompany.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            tlpCompany.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            tlpCompany.Size = new Size(583, 56);
            tlpCompany.TabIndex = 2;
            // 
            // kgbCompanyName
            // 
            kgbCompanyName.Dock = DockStyle.Fill;
            kgbCompanyName.Location = new Point(3, 3);
            kgbCompanyName.Name = "kgbCompanyName";
            kgbCompanyName.Panel.Controls.Add(ktbTRAN_COMPANY);
            kgbCompanyName.Size = new Size(316, 50);
            kgbCompanyName.StateCommon.Back.Color1 = Color.Transparent;
            kgbCompanyName.TabIndex = 1;
            kgbCompanyName.Values.Heading = "Компания-перевозчик";
            // 
            // ktbTRAN_COMPANY
            // 
            ktbTRAN_COMPANY.CueHint.CueHintText = "Введите название";
            ktbTRAN_COMPANY.CueHint.Padding = new Padding(0);
            ktbTRAN_COMPANY.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            ktbTRAN_COMPANY.Dock = DockStyle.Fill;
            ktbTRAN_COMPANY.Location = new Point(0, 0);
            ktbTRAN_COMPANY.Name = "ktbTRAN_COMPANY";
            ktbTRAN_COMPANY.Size = new Size(312, 23);
            ktbTRAN_COMPANY.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbTRAN_COMPANY.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbTRAN_COMPANY.TabIndex = 0;
            // 
            // kgbTransferType
            // 
            kgbTransferType.Dock = DockStyle.Fill;
            kgbTransferType.Location = new Point(325, 3);
            kgbTransferType.Name = "kgbTransferType";
            kgbTransferType.Panel.Controls.Add(ktbTRAN_TYPE);
            kgbTransferType.Size = new Size(255, 50);
            kgbTransferType.StateCommon.Back.Color1 = Color.White;
            kgbTransferType.TabIndex = 2;
            kgbTransferType.Values.Heading = "Тип перевозки";
            // 
            // ktbTRAN_TYPE
            // 
            ktbTRAN_TYPE.CueHint.CueHintText = "Введите тип перевозки";
            ktbTRAN_TYPE.CueHint.Padding = new Padding(0);
            ktbTRAN_TYPE.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            ktbTRAN_TYPE.Dock = DockStyle.Fill;
            ktbTRAN_TYPE.Location = new Point(0, 0);
            ktbTRAN_TYPE.Name = "ktbTRAN_TYPE";
            ktbTRAN_TYPE.Size = new Size(251, 23);
            ktbTRAN_TYPE.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbTRAN_TYPE.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbTRAN_TYPE.TabIndex = 0;
            // 
            // kgbTransport
            // 
            kgbTransport.Dock = DockStyle.Fill;
            kgbTransport.Location = new Point(3, 121);
            kgbTransport.Name = "kgbTransport";
            // 
            // kgbTransport.Panel
            // 
            kgbTransport.Panel.Controls.Add(tlpTransport);
            kgbTransport.Size = new Size(587, 399);
            kgbTransport.StateCommon.Back.Color1 = Color.White;
            kgbTransport.TabIndex = 61;
            kgbTransport.Values.Heading = "Транспорт";
            // 
            // kgbForwarder
            // 
            kgbForwarder.Dock = DockStyle.Fill;
            kgbForwarder.Location = new Point(294, 173);
            kgbForwarder.Name = "kgbForwarder";
            kgbForwarder.Panel.Controls.Add(ktbTRAN_FORWARDER);
            kgbForwarder.Size = new Size(284, 50);
            kgbForwarder.StateCommon.Back.Color1 = Color.White;
            kgbForwarder.TabIndex = 43;
            kgbForwarder.Values.Heading = "Экспедитор";
            // 
            // ktbTRAN_FORWARDER
            // 
            ktbTRAN_FORWARDER.Dock = DockStyle.Fill;
            ktbTRAN_FORWARDER.Location = new Point(0, 0);
            ktbTRAN_FORWARDER.Name = "ktbTRAN_FORWARDER";
            ktbTRAN_FORWARDER.Size = new Size(280, 23);
            ktbTRAN_FORWARDER.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbTRAN_FORWARDER.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbTRAN_FORWARDER.TabIndex = 0;
            // 
            // fTransport
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(599, 526);
            Controls.Add(tlpForm);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon) resources.GetObject("$this.Icon");
            Margin = new Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "fTransport";
            Padding = new Padding(3, 0, 3, 3);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Транспортный раздел";
            tlpTransport.ResumeLayout(false);
            kgbRedirect.Panel.EndInit();
            kgbRedirect.Panel.ResumeLayout(false);
            kgbRedirect.Panel.PerformLayout();
            kgbRedirect.EndInit();
            kgbRedirect.ResumeLayout(false);
            kgbTransportType.Panel.EndInit();
            kgbTransportType.Panel.ResumeLayout(false);
            kgbTransportType.EndInit();
            kgbTransportType.ResumeLayout(false);
            kgbTransportRegNumber.Panel.EndInit();
            kgbTransportRegNumber.Panel.ResumeLayout(false);
            kgbTransportRegNumber.Panel.PerformLayout();
            kgbTransportRegNumber.EndInit();
            kgbTransportRegNumber.ResumeLayout(false);
            kgbTrailer.Panel.EndInit();
            kgbTrailer.Panel.ResumeLayout(false);
            kgbTrailer.Panel.PerformLayout();
            kgbTrailer.EndInit();
            kgbTrailer.ResumeLayout(false);
            kgbCustomers.Panel.EndInit();
            kgbCustomers.Panel.ResumeLayout(false);
            kgbCustomers.Panel.PerformLayout();
            kgbCustomers.EndInit();
            kgbCustomers.ResumeLayout(false);
            kgbDriver.Panel.EndInit();
            kgbDriver.Panel.ResumeLayout(false);
            kgbDriver.Panel.PerformLayout();
            kgbDriver.EndInit();
            kgbDriver.ResumeLayout(false);
            kgbUnload.Panel.EndInit();
            kgbUnload.Panel.ResumeLayout(false);
            kgbUnload.Panel.PerformLayout();
            kgbUnload.EndInit();
            kgbUnload.ResumeLayout(false);
            kgbLoadPoint.Panel.EndInit();
            kgbLoadPoint.Panel.ResumeLayout(false);
            kgbLoadPoint.Panel.PerformLayout();
            kgbLoadPoint.EndInit();
            kgbLoadPoint.ResumeLayout(false);
            tlpForm.ResumeLayout(false);
            flpTop.ResumeLayout(false);
            kgbMain.Panel.EndInit();
            kgbMain.Panel.ResumeLayout(false);
            kgbMain.EndInit();
            kgbMain.ResumeLayout(false);
            tlpCompany.ResumeLayout(false);
            kgbCompanyName.Panel.EndInit();
            kgbCompanyName.Panel.ResumeLayout(false);
            kgbCompanyName.Panel.PerformLayout();
            kgbCompanyName.EndInit();
            kgbCompanyName.ResumeLayout(false);
            kgbTransferType.Panel.EndInit();
            kgbTransferType.Panel.ResumeLayout(false);
            kgbTransferType.Panel.PerformLayout();
            kgbTransferType.EndInit();
            kgbTransferType.ResumeLayout(false);
            kgbTransport.Panel.EndInit();
            kgbTransport.Panel.ResumeLayout(false);
            kgbTransport.EndInit();
            kgbTransport.ResumeLayout(false);
            kgbForwarder.Panel.EndInit();
            kgbForwarder.Panel.ResumeLayout(false);
            kgbForwarder.Panel.PerformLayout();
            kgbForwarder.EndInit();
            kgbForwarder.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
