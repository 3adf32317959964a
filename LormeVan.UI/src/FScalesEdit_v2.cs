/*
 * Edits one scales device record in a modal dialog. The constructor fills the model, COM port,
 * baud rate and price group lists and builds the goods group tree. The Load handler then binds the
 * controls to the Devices_v2 object and calls LoadDeviceOptions_v2, which shows or hides controls
 * for the chosen model; changing the model or connection type writes the new value into the device
 * and reruns that step. The device object is the shared state: bindings, defaults set in code and
 * the comma-separated PrintGroups string built from the tree all land on it. Save checks for a COM
 * port on serial models, stores the device through AddUpdateDevice and closes with OK, while the
 * test toggle either reads a weight or uploads goods.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using System;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Collections.Generic;

namespace LormeVan.UI
{
    /// <summary>
    /// Modal editor: the caller gets DialogResult.OK after a successful save, and Cancel after the
    /// Cancel button or Escape.
    /// </summary>
    public class FScalesEdit_v2 : Form
    {
        /// <summary>
        /// Decides in btnSave_Click whether AddUpdateDevice gets true (the Update case) or false.
        /// </summary>
        private readonly TypesChanges TypeChanges;
        /// <summary>
        /// The device being edited; the constructor, the bindings and every handler read and write
        /// this same instance.
        /// </summary>
        private Devices_v2 device;

        /// <summary>
        /// Для хранения ссылки на объект DataSet класса GlobalData
        /// </summary>
        public DataSet dsGlobalData;

        private Panel pBottomButtons;
        private Button btnCancel;
        private Button btnSave;
        private TabPage tpGeneral;
        private TextBox tbDisplayName;
        private Label lblDisplayName;
        private TabControl tcMain;
        private ComboBox cbBaudRate;
        private ComboBox cbCOMNumber;
        private Label lblBaudRate;
        private Label lblCOMNumber;
        private CheckBox cbTest;
        private Label lblType;
        private ComboBox cbTypeDevice;
        private TabPage tpGroups;
        private TableLayoutPanel tlpPrintGroups;
        private CheckBox chbAllGroups;
        private TreeView tvGoodsGroups;
        private Label lblIPPort;
        private TextBox tbIPPort;
        private CheckBox chbCodeInPLU;
        private Button btnOpenProperty;
        private ContextMenuStrip cmsMain;
        private ToolStripMenuItem tsmiCheckedAllGroups;
        private ToolStripMenuItem tsmiNotCheckedAllGroups;
        private ComboBox cbPriceGroup;
        private Label lblPriceGroup;
        private TableLayoutPanel tlpMain;
        private Panel pMainInfo;
        private Panel pConnection;
        private Panel panel3;
        private Label lblInfo;
        private Panel panel1;
        private Label lblConnectType;
        private ComboBox cbConnectType;
        private CheckBox chbExportFile;
        private System.ComponentModel.IContainer components = null;

        #region Конструкторы

        /// <summary>
        /// device must be set before FillTreeView runs, because FillTreeView reads
        /// device.PrintGroups to decide check marks; the bindings are added later in the Load
        /// handler, once these lists hold their items.
        /// </summary>
        public FScalesEdit_v2(Devices_v2 device, TypesChanges typesChanges)
        {
            this.device = device;
            this.TypeChanges = typesChanges;
            InitializeComponent();
            FillTreeView(tvGoodsGroups, DictionaryGroups.GetGroups(ECodeDataType.Goods));
            cbTypeDevice.DataSource = device.ModelScales;
            cbTypeDevice.ValueMember = "ID";
            cbTypeDevice.DisplayMember = "Name";
            // Lists only the serial ports the system reports at this moment; if there are none,
            // cbCOMNumber stays empty and Save refuses serial models.
            var comPortsNumber = SerialPort.GetPortNames();
            cbCOMNumber.Items.Clear();
            cbCOMNumber.Items.AddRange(comPortsNumber);
            // Kept as strings because the Text of cbBaudRate is bound to device.BaudRate.
            var baudRates = new string[] { "1200", "2400", "4800", "9600", "14400", "19200", "38400", "56000", "57600", "115200" };
            cbBaudRate.Items.Clear();
            cbBaudRate.Items.AddRange(baudRates);
            var dtPriceGroups = PricesGroups.GetPricesGroups;
            // Adds a row with ID 0 so a device whose PriceGroupID is 0 matches an entry; the
            // values are given in column order, ID then Name, and ProgrammingScale later treats 0
            // as price group 2.
            dtPriceGroups.Rows.Add(new object[] { 0, "По умолчанию" });
            cbPriceGroup.DataSource = dtPriceGroups;
            cbPriceGroup.ValueMember = "ID";
            cbPriceGroup.DisplayMember = "Name";

        }

        #endregion

        #region Events
        /// <summary>
        /// Setting DialogResult on a modal form closes it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// KeyPreview is switched on in InitializeComponent, so Escape reaches this handler even
        /// while a child control has focus.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// With IsDriver true, only the driver properties button remains in view. Otherwise the
        /// connection type selector is shown together with either the COM and baud controls
        /// (ConnectType 0, the first combo item) or the IP:Port box (ConnectType 1). For any other
        /// ConnectType those six controls keep their previous visibility.
        /// </summary>
        private void ConnectionCotrolsChange(bool IsDriver = false)
        {
            if (IsDriver)
            {
                btnOpenProperty.Visible = true;
                lblCOMNumber.Visible = false;
                cbCOMNumber.Visible = false;
                lblBaudRate.Visible = false;
                cbBaudRate.Visible = false;
                lblIPPort.Visible = false;
                tbIPPort.Visible = false;

                lblConnectType.Visible = false;
                cbConnectType.Visible = false;
            }
            else
            {
                btnOpenProperty.Visible = false;
                lblInfo.Visible = false;
                cbConnectType.Visible = true;
                lblConnectType.Visible = true;
                if (device.ConnectType == 0)
                {
                    lblCOMNumber.Visible = true;
                    cbCOMNumber.Visible = true;
                    lblBaudRate.Visible = true;
                    cbBaudRate.Visible = true;
                    lblIPPort.Visible = false;
                    tbIPPort.Visible = false;
                }
                else if (device.ConnectType == 1)
                {
                    lblCOMNumber.Visible = false;
                    cbCOMNumber.Visible = false;
                    lblBaudRate.Visible = false;
                    cbBaudRate.Visible = false;
                    lblIPPort.Visible = true;
                    tbIPPort.Visible = true;
                }
            }
        }

        /// <summary>
        /// First resets the model-dependent controls to a base state, then adjusts them for
        /// device.Model. tlpMain row 1 holds the connection type panel and row 2 the port panel,
        /// and a height of 0 hides a row. Models limited to one link force device.ConnectType and
        /// the combo before calling ConnectionCotrolsChange, since that method reads
        /// device.ConnectType. Example: Massa_K forces COM, hides row 1 and the price group, and
        /// shows the COM and baud controls.
        /// </summary>
        private void LoadDeviceOptions_v2()
        {
            cbTest.Text = "Загрузить товары";
            lblPriceGroup.Visible = true;
            cbPriceGroup.Visible = true;
            chbCodeInPLU.Visible = false;
            chbExportFile.Visible = false;
            btnOpenProperty.Visible = false;
            tlpMain.RowStyles[1].Height = 50;
            tlpMain.RowStyles[2].Height = 50;
            // A model not listed here keeps the base state, and its connection controls are not
            // recalculated.
            switch ((EModelScale)device.Model)
            {
                case EModelScale.Massa_T:
                case EModelScale.Massa_K:
                case EModelScale.VIBE:
                case EModelScale.CAS:
                case EModelScale.CAS_AP:
                case EModelScale.Shtrih_MAG10:
                    cbTest.Text = "Получить вес";
                    device.ConnectType = (int)EConnectType.COM;
                    cbConnectType.SelectedIndex = (int)EConnectType.COM;
                    ConnectionCotrolsChange();
                    lblPriceGroup.Visible = false;
                    cbPriceGroup.Visible = false;
                    tlpMain.RowStyles[1].Height = 0;
                    break;
                case EModelScale.DP_150P:
                    cbTest.Text = "Получить вес";
                    ConnectionCotrolsChange();
                    lblPriceGroup.Visible = false;
                    cbPriceGroup.Visible = false;
                    // Fills a default address only when none is set;
                    // cbTypeDevice_SelectionChangeCommitted clears IPPort first, so switching to
                    // this model writes the default.
                    device.IPPort = (string.IsNullOrWhiteSpace(device.IPPort)) ? "192.168.0.254:5001" : device.IPPort;
                    break;
                case EModelScale.Massa_CL5200_B:
                    device.ConnectType = (int)EConnectType.TCP;
                    cbConnectType.SelectedIndex = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    chbCodeInPLU.Visible = true;
                    tlpMain.RowStyles[1].Height = 0;
                    break;
                // The connection type selector is hidden, but row 1 keeps its height so the driver
                // button stays visible above the IP:Port box.
                case EModelScale.MassaR_P:
                    device.ConnectType = (int)EConnectType.TCP;
                    cbConnectType.SelectedIndex = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    lblConnectType.Visible = false;
                    cbConnectType.Visible = false;
                    btnOpenProperty.Visible = true;
                    break;
                case EModelScale.Massa_D:
                case EModelScale.CAS_CL5000_LP:
                    ConnectionCotrolsChange();
                    break;
                case EModelScale.Atol_V30:
                case EModelScale.Aura_LP_13:
                    device.ConnectType = (int)EConnectType.TCP;
                    cbConnectType.SelectedIndex = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    tlpMain.RowStyles[1].Height = 0;
                    chbExportFile.Visible = true;
                    device.IPPort = (string.IsNullOrWhiteSpace(device.IPPort)) ? "192.168.0.254:3001" : device.IPPort;
                    break;
                case EModelScale.CAS_CL5200_P_A_B:
                    cbTest.Text = "Экспорт в файл";
                    device.ConnectType = (int)EConnectType.TCP;
                    cbConnectType.SelectedIndex = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    lblInfo.Text = "Обмен с весами поддерживается только через файл";
                    tlpMain.RowStyles[1].Height = 0;
                    device.IPPort = (string.IsNullOrWhiteSpace(device.IPPort)) ? "192.168.0.1" : device.IPPort;
                    break;
                // Driver mode: row 2 (the port panel) collapses, and the connection is configured
                // through the driver properties dialog instead.
                case EModelScale.Shtrih_Flash:
                    device.ConnectType = (int)EConnectType.COM;
                    cbConnectType.SelectedIndex = (int)EConnectType.COM;
                    ConnectionCotrolsChange(true);
                    tlpMain.RowStyles[2].Height = 0;
                    break;
            }
        }

        /// <summary>
        /// IPPort is cleared before the relayout so that a model with a default address replaces
        /// the previous model's address rather than inheriting it.
        /// </summary>
        private void cbTypeDevice_SelectionChangeCommitted(object sender, EventArgs e)
        {
            device.Model = (int)cbTypeDevice.SelectedValue;
            device.IPPort = string.Empty;
            LoadDeviceOptions_v2();
        }

        /// <summary>
        /// Serial-only models need a COM port, and DP_150P needs one only when ConnectType is 0.
        /// Programmable models get ID "1" when it is empty, and PrintGroups is set to "0" for all
        /// groups or rebuilt from the checked tree nodes. Models with no case here go straight to
        /// the common save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            switch ((EModelScale)cbTypeDevice.SelectedValue)
            {
                case EModelScale.Massa_K:
                case EModelScale.VIBE:
                case EModelScale.CAS:
                case EModelScale.CAS_AP:
                case EModelScale.Shtrih_MAG10:
                    if (string.IsNullOrEmpty(cbCOMNumber.Text)) { AppLogs.MessageLog("Сохранение не возможно, нет доступных COM портов!", ELogStatus.Error, true); return; }
                    break;
                case EModelScale.DP_150P:
                    if (string.IsNullOrEmpty(cbCOMNumber.Text) && device.ConnectType == 0) { AppLogs.MessageLog("Сохранение не возможно, нет доступных COM портов!", ELogStatus.Error, true); return; }
                    break;
                case EModelScale.Massa_CL5200_B:
                case EModelScale.Massa_D:
                case EModelScale.Shtrih_Flash:
                case EModelScale.MassaR_P:
                case EModelScale.CAS_CL5200_P_A_B:
                case EModelScale.Atol_V30:
                case EModelScale.CAS_CL5000_LP:
                case EModelScale.Aura_LP_13:
                    device.ID = string.IsNullOrWhiteSpace(device.ID) ? "1" : device.ID;

                    if (chbAllGroups.Checked)
                    {
                        device.PrintGroups = "0";
                    }
                    else
                    {
                        CallRecursive(tvGoodsGroups);
                    }
                    break;
            }
            // An empty name is replaced by the model's display text from cbTypeDevice.
            device.Name = string.IsNullOrWhiteSpace(device.Name) ? cbTypeDevice.Text : device.Name;
            // Passes true when editing an existing device and false when adding one.
            device.AddUpdateDevice(TypeChanges == TypesChanges.Update);

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Bindings are added here rather than in the constructor, after every list has its items,
        /// so SelectedValue and Text can match an entry. PrintGroups "0" means all groups: the box
        /// is checked and the tree disabled. LoadDeviceOptions_v2 runs last so it sees the bound
        /// model and connection type.
        /// </summary>
        private void FDevicesEdit_Load(object sender, EventArgs e)
        {
            cbTypeDevice.DataBindings.Add("SelectedValue", device, "Model");
            tbDisplayName.DataBindings.Add("Text", device, "Name");
            cbConnectType.DataBindings.Add("SelectedIndex", device, "ConnectType");
            cbCOMNumber.DataBindings.Add("Text", device, "COM");
            cbBaudRate.DataBindings.Add("Text", device, "BaudRate");
            tbIPPort.DataBindings.Add("Text", device, "IPPort");
            chbCodeInPLU.DataBindings.Add("Checked", device, "IsCodeInPLU");
            chbExportFile.DataBindings.Add("Checked", device, "IsExportFile");
            cbPriceGroup.DataBindings.Add("SelectedValue", device, "PriceGroupID");

            if (device.PrintGroups == "0")
            {
                tvGoodsGroups.Enabled = false;
                chbAllGroups.Checked = true;
            }
            else
            {
                tvGoodsGroups.Enabled = true;
                chbAllGroups.Checked = false;
            }

            LoadDeviceOptions_v2();
        }

        /// <summary>
        /// StreamReader reads the bytes as UTF-8 by default unless a byte order mark names another
        /// encoding.
        /// </summary>
        private string BytesToStringConverted(byte[] bytes)
        {
            using (var stream = new System.IO.MemoryStream(bytes))
            {
                using (var streamReader = new System.IO.StreamReader(stream))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// byte[] to string representation conversion.
        /// </summary>
        /// <param name="ba">the array</param>
        public string ByteArrayToString(byte[] ba)
        {
            // Each byte becomes two lowercase hex digits, so the capacity is exactly twice the
            // length; for example, {0x0A, 0xFF} gives "0aff".
            var hex = new System.Text.StringBuilder(ba.Length * 2);
            foreach (byte b in ba) hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// CheckedChanged fires on every toggle of this button-styled box, so each press, on or
        /// off, runs a test or an upload. Serial models read a weight, programmable models receive
        /// goods, and any other model only logs an information message.
        /// </summary>
        private void cbTest_CheckedChanged(object sender, EventArgs e)
        {
            switch ((EModelScale)cbTypeDevice.SelectedValue)
            {
                case EModelScale.Massa_T:
                case EModelScale.Massa_K:
                case EModelScale.VIBE:
                case EModelScale.CAS:
                case EModelScale.CAS_AP:
                case EModelScale.Shtrih_MAG10:
                case EModelScale.DP_150P:
                    TestScale();
                    break;
                case EModelScale.Massa_CL5200_B:
                case EModelScale.Massa_D:
                case EModelScale.Shtrih_Flash:
                case EModelScale.MassaR_P:
                case EModelScale.CAS_CL5200_P_A_B:
                case EModelScale.Atol_V30:
                case EModelScale.CAS_CL5000_LP:
                case EModelScale.Aura_LP_13:
                    ProgrammingScale();
                    break;
                default:
                    AppLogs.MessageLog("Странно, но по какой-то причине для этих весов мы не реализовали ни тестирования, ни выгрузки. Пожалуйста сообщите нам об этом.", ELogStatus.Information);
                    break;
            }
        }

        /// <summary>
        /// Uses the settings currently held in device, not a stored record; the weight is shown to
        /// three decimals, so 1.5 appears as 1.500.
        /// </summary>
        private void TestScale()
        {
            decimal dWeight = SPHandler.GetScaleWeight(device.ConnectType, device.Model, device.COM, device.BaudRate, device.IPPort);

            AppLogs.MessageLog(string.Format("Полученный вес: {0:0.000}", dWeight), ELogStatus.Information, true);
        }

        /// <summary>
        /// Loads weighed goods for the device's price group into dsGlobalData, with 0 mapped to 2,
        /// and keeps rows whose Barcode contains "wc" and whose Status is above 0. With a group
        /// selection, PrintGroups "3,7" adds "GroupID IN (3,7)"; an empty selection falls back to
        /// no group filter.
        /// </summary>
        private void ProgrammingScale()
        {
            BindingSource bsGoods = new BindingSource();
            BindingSource bsProperties = new BindingSource();
            Good_v2.GetGoods(dsGlobalData, (int)EModelGoods.Весовой_товар, (device.PriceGroupID == 0) ? 2 : device.PriceGroupID);
            bsGoods.DataSource = dsGlobalData.Tables[ECodeDataType.Goods.ToString()];

            //Заполняем свойства товаров
            bsProperties.DataSource = Good_v2.GetAllProperties();

            if (chbAllGroups.Checked)
            {
                // This changes device.PrintGroups in memory before the upload, in the same way
                // Save does.
                device.PrintGroups = "0";
                bsGoods.Filter = @"Barcode LIKE '%wc%' AND Status > 0";
            }
            else
            {
                CallRecursive(tvGoodsGroups);
                bsGoods.Filter = (string.IsNullOrWhiteSpace(device.PrintGroups)) ? @"Barcode LIKE '%wc%' AND Status > 0" : "GroupID IN (" + device.PrintGroups + ") AND Barcode LIKE '%wc%' AND Status > 0";
            }

            Devices.ProgrammingScale(device, bsGoods, bsProperties, true);
        }

        /// <summary>
        /// Рекурсивная функция поиска и сохранения в свойство Device.PrintGroup непосредственно дочерних элементов
        /// </summary>
        /// <param name="treeNode"></param>
        private void PrintRecursive(TreeNode treeNode)
        {
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                if (childNode.Checked)
                {
                    // The first match writes the Tag alone and later matches append ",Tag"; with 3
                    // and then 7 checked, the result is "3,7". A checked parent and its checked
                    // children are all listed.
                    device.PrintGroups = (string.IsNullOrWhiteSpace(device.PrintGroups)) ? childNode.Tag.ToString() : string.Format("{0},{1}", device.PrintGroups, childNode.Tag);
                }
                PrintRecursive(childNode);
            }
        }

        /// <summary>
        /// Функция вызова рекурсивного поиска и сохранения отмеченных элементов дерева
        /// </summary>
        /// <param name="treeView">Дерево</param>
        private void CallRecursive(TreeView treeView)
        {
            TreeNodeCollection nodes = treeView.Nodes;
            // Reset first so each call rebuilds the list from the tree; if nothing is checked,
            // PrintGroups stays empty.
            device.PrintGroups = string.Empty;
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    device.PrintGroups = (string.IsNullOrWhiteSpace(device.PrintGroups)) ? node.Tag.ToString() : string.Format("{0},{1}", device.PrintGroups, node.Tag);
                }
                PrintRecursive(node);
            }
        }

        /// <summary>
        /// Roots are the rows with ParentID 0, and each node's Tag holds the row ID. When
        /// PrintGroups is empty every node is checked; otherwise only nodes whose ID text equals
        /// one of its comma-separated entries are checked, so "0" checks only a node with ID 0.
        /// </summary>
        private void FillTreeView(TreeView treeView, DataTable dt)
        {
            treeView.Nodes.Clear();
            DataRow[] rows = dt.Select("ParentID = 0");
            foreach (DataRow row in rows)
            {
                TreeNode node = new TreeNode(row["Name"].ToString())
                {
                    Tag = row["ID"]
                };
                if (string.IsNullOrWhiteSpace(device.PrintGroups))
                {
                    node.Checked = true;
                }
                else
                {
                    string[] groups = device.PrintGroups.Split(',');
                    foreach (var group in groups)
                    {
                        if (group == node.Tag.ToString()) node.Checked = true;
                    }
                }

                treeView.Nodes.Add(node);
                FillNode(node, dt);
            }
        }

        private void FillNode(TreeNode parentNode, DataTable dt)
        {
            // Selects the children of parentNode by its Tag and recurses into each one, so the
            // tree mirrors the whole ParentID hierarchy; the check rule repeats the one in
            // FillTreeView.
            DataRow[] rows = dt.Select(string.Format("ParentID = {0}", parentNode.Tag));
            foreach (DataRow row in rows)
            {
                TreeNode node = new TreeNode(row["Name"].ToString())
                {
                    Tag = row["ID"]
                };

                if (string.IsNullOrWhiteSpace(device.PrintGroups))
                {
                    node.Checked = true;
                }
                else
                {
                    string[] groups = device.PrintGroups.Split(',');
                    foreach (var group in groups)
                    {
                        if (group == node.Tag.ToString()) node.Checked = true;
                    }
                }

                parentNode.Nodes.Add(node);
                FillNode(node, dt);
            }
        }

        /// <summary>
        /// The tree is disabled while "all groups" is on; Save and ProgrammingScale then ignore the
        /// tree and use "0" or no group filter.
        /// </summary>
        private void chbAllGroups_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked) tvGoodsGroups.Enabled = false;
            else tvGoodsGroups.Enabled = true;
        }

        /// <summary>
        /// For Shtrih_Flash, ID defaults to "1", the driver dialog returns the ID to store, and
        /// that ID is appended to the window title. For MassaR_P, the dialog's result goes into
        /// tbIPPort, whose Text is bound to device.IPPort.
        /// </summary>
        private void btnOpenProperty_Click(object sender, EventArgs e)
        {
            switch ((EModelScale)cbTypeDevice.SelectedValue)
            {
                case EModelScale.Shtrih_Flash:
                    device.ID = (string.IsNullOrWhiteSpace(device.ID)) ? "1" : device.ID;

                    using (ShtrihPrint shtrihPrint = new ShtrihPrint(device.ID))
                    {
                        device.ID = shtrihPrint.ShowProperties();
                    }
                    Text += " ЛУ: " + device.ID;
                    break;
                case EModelScale.MassaR_P:
                    using (MassaR massaR = new MassaR())
                    {
                        tbIPPort.Text = massaR.ShowProperties();
                    }
                    break;
            }
        }

        /// <summary>
        /// Setting a child's Checked raises AfterCheck for that child as well, so one check
        /// cascades through all of its descendants.
        /// </summary>
        private void tvGoodsGroups_AfterCheck(object sender, TreeViewEventArgs e)
        {
            foreach (TreeNode node in e.Node.Nodes)
            {
                node.Checked = e.Node.Checked;
            }
        }

        /// <summary>
        /// Only the roots are set here; AfterCheck carries the state down the rest of the tree. The
        /// item is told apart by its Name.
        /// </summary>
        private void tsmiChecked_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in tvGoodsGroups.Nodes)
            {
                node.Checked = (sender as ToolStripMenuItem).Name == "tsmiCheckedAllGroups" ? true : false;
            }
        }
        #endregion

        /// <summary>
        /// Stores the selected index as ConnectType (0 for the COM item, 1 for Ethernet) and then
        /// relays out; models that force a single link overwrite this value again.
        /// </summary>
        private void cbConnectType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            device.ConnectType = cbConnectType.SelectedIndex;
            LoadDeviceOptions_v2();
        }

        /// <summary>
        /// components holds the context menu created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the layout. The tree starts disabled and "all groups" starts checked,
        /// and these defaults stay in place until the Load handler applies the device's
        /// PrintGroups.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pBottomButtons = new Panel();
            btnCancel = new Button();
            btnSave = new Button();
            tpGeneral = new TabPage();
            tlpMain = new TableLayoutPanel();
            panel3 = new Panel();
            cbPriceGroup = new ComboBox();
            cbTest = new CheckBox();
            chbCodeInPLU = new CheckBox();
            lblPriceGroup = new Label();
            pConnection = new Panel();
            cbBaudRate = new ComboBox();
            lblBaudRate = new Label();
            cbCOMNumber = new ComboBox();
            lblCOMNumber = new Label();
            tbIPPort = new TextBox();
            lblIPPort = new Label();
            pMainInfo = new Panel();
            cbTypeDevice = new ComboBox();
            lblType = new Label();
            tbDisplayName = new TextBox();
            lblDisplayName = new Label();
            panel1 = new Panel();
            lblConnectType = new Label();
            cbConnectType = new ComboBox();
            btnOpenProperty = new Button();
            lblInfo = new Label();
            tcMain = new TabControl();
            tpGroups = new TabPage();
            tlpPrintGroups = new TableLayoutPanel();
            chbAllGroups = new CheckBox();
            tvGoodsGroups = new TreeView();
            cmsMain = new ContextMenuStrip(components);
            tsmiCheckedAllGroups = new ToolStripMenuItem();
            tsmiNotCheckedAllGroups = new ToolStripMenuItem();
            chbExportFile = new CheckBox();
            pBottomButtons.SuspendLayout();
            tpGeneral.SuspendLayout();
            tlpMain.SuspendLayout();
            panel3.SuspendLayout();
            pConnection.SuspendLayout();
            pMainInfo.SuspendLayout();
            panel1.SuspendLayout();
            tcMain.SuspendLayout();
            tpGroups.SuspendLayout();
            tlpPrintGroups.SuspendLayout();
            cmsMain.SuspendLayout();
            SuspendLayout();
            // 
            // pBottomButtons
            // 
            pBottomButtons.BackColor = Color.White;
            pBottomButtons.Controls.Add(btnCancel);
            pBottomButtons.Controls.Add(btnSave);
            pBottomButtons.Dock = DockStyle.Bottom;
            pBottomButtons.Location = new Point(0, 251);
            pBottomButtons.Name = "pBottomButtons";
            pBottomButtons.Size = new Size(416, 50);
            pBottomButtons.TabIndex = 11;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.BackColor = Color.Gray;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(278, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(135, 44);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.DarkOrange;
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(3, 3);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(135, 44);
            btnSave.TabIndex = 12;
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // tpGeneral
            // 
            tpGeneral.BackColor = Color.WhiteSmoke;
            tpGeneral.Controls.Add(tlpMain);
            tpGeneral.Location = new Point(4, 22);
            tpGeneral.Name = "tpGeneral";
            tpGeneral.Padding = new Padding(3);
            tpGeneral.Size = new Size(408, 225);
            tpGeneral.TabIndex = 0;
            tpGeneral.Text = "Основная";
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(panel3, 0, 3);
            tlpMain.Controls.Add(pConnection, 0, 2);
            tlpMain.Controls.Add(pMainInfo, 0, 0);
            tlpMain.Controls.Add(panel1, 0, 1);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(3, 3);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 4;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.Size = new Size(402, 219);
            tlpMain.TabIndex = 61;
            // 
            // panel3
            // 
            panel3.BorderStyle = BorderStyle.FixedSingle;
            panel3.Controls.Add(chbExportFile);
            panel3.Controls.Add(cbPriceGroup);
            panel3.Controls.Add(cbTest);
            panel3.Controls.Add(chbCodeInPLU);
            panel3.Controls.Add(lblPriceGroup);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(0, 150);
            panel3.Margin = new Padding(0);
            panel3.Name = "panel3";
            panel3.Size = new Size(402, 69);
            panel3.TabIndex = 62;
            // 
            // cbPriceGroup
            // 
            cbPriceGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPriceGroup.FormattingEnabled = true;
            cbPriceGroup.Location = new Point(9, 19);
            cbPriceGroup.Name = "cbPriceGroup";
            cbPriceGroup.Size = new Size(204, 21);
            cbPriceGroup.TabIndex = 60;
            // 
            // cbTest
            // 
            cbTest.Appearance = Appearance.Button;
            cbTest.BackColor = Color.Gray;
            cbTest.FlatStyle = FlatStyle.Flat;
            cbTest.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            cbTest.ForeColor = Color.White;
            cbTest.Location = new Point(217, 3);
            cbTest.Name = "cbTest";
            cbTest.Size = new Size(177, 37);
            cbTest.TabIndex = 50;
            cbTest.Text = "Получить вес";
            cbTest.TextAlign = ContentAlignment.MiddleCenter;
            cbTest.UseVisualStyleBackColor = false;
            cbTest.CheckedChanged += new EventHandler(cbTest_CheckedChanged);
            // 
            // chbCodeInPLU
            // 
            chbCodeInPLU.BackColor = Color.Transparent;
            chbCodeInPLU.Checked = true;
            chbCodeInPLU.CheckState = CheckState.Checked;
            chbCodeInPLU.FlatAppearance.BorderSize = 0;
            chbCodeInPLU.Location = new Point(220, 46);
            chbCodeInPLU.Name = "chbCodeInPLU";
            chbCodeInPLU.Size = new Size(172, 19);
            chbCodeInPLU.TabIndex = 54;
            chbCodeInPLU.Text = "Выгружать код в PLU";
            chbCodeInPLU.UseVisualStyleBackColor = false;
            chbCodeInPLU.Visible = false;
            // 
            // lblPriceGroup
            // 
            lblPriceGroup.AutoSize = true;
            lblPriceGroup.Location = new Point(6, 3);
            lblPriceGroup.Name = "lblPriceGroup";
            lblPriceGroup.Size = new Size(102, 13);
            lblPriceGroup.TabIndex = 59;
            lblPriceGroup.Text = "Ценовая группа";
            // 
            // pConnection
            // 
            pConnection.BorderStyle = BorderStyle.FixedSingle;
            pConnection.Controls.Add(cbBaudRate);
            pConnection.Controls.Add(lblBaudRate);
            pConnection.Controls.Add(cbCOMNumber);
            pConnection.Controls.Add(lblCOMNumber);
            pConnection.Controls.Add(tbIPPort);
            pConnection.Controls.Add(lblIPPort);
            pConnection.Dock = DockStyle.Fill;
            pConnection.Location = new Point(0, 100);
            pConnection.Margin = new Padding(0);
            pConnection.Name = "pConnection";
            pConnection.Size = new Size(402, 50);
            pConnection.TabIndex = 62;
            // 
            // cbBaudRate
            // 
            cbBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBaudRate.FormattingEnabled = true;
            cbBaudRate.Location = new Point(107, 21);
            cbBaudRate.Name = "cbBaudRate";
            cbBaudRate.Size = new Size(106, 21);
            cbBaudRate.TabIndex = 41;
            // 
            // lblBaudRate
            // 
            lblBaudRate.AutoSize = true;
            lblBaudRate.Location = new Point(109, 5);
            lblBaudRate.Name = "lblBaudRate";
            lblBaudRate.Size = new Size(62, 13);
            lblBaudRate.TabIndex = 5;
            lblBaudRate.Text = "Скорость";
            // 
            // cbCOMNumber
            // 
            cbCOMNumber.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCOMNumber.FormattingEnabled = true;
            cbCOMNumber.Location = new Point(9, 21);
            cbCOMNumber.Name = "cbCOMNumber";
            cbCOMNumber.Size = new Size(92, 21);
            cbCOMNumber.TabIndex = 40;
            // 
            // lblCOMNumber
            // 
            lblCOMNumber.AutoSize = true;
            lblCOMNumber.Location = new Point(6, 5);
            lblCOMNumber.Name = "lblCOMNumber";
            lblCOMNumber.Size = new Size(34, 13);
            lblCOMNumber.TabIndex = 4;
            lblCOMNumber.Text = "COM";
            // 
            // tbIPPort
            // 
            tbIPPort.BorderStyle = BorderStyle.FixedSingle;
            tbIPPort.Location = new Point(9, 21);
            tbIPPort.MaxLength = 255;
            tbIPPort.Name = "tbIPPort";
            tbIPPort.Size = new Size(204, 21);
            tbIPPort.TabIndex = 3;
            tbIPPort.Text = "192.168.0.254";
            // 
            // lblIPPort
            // 
            lblIPPort.AutoSize = true;
            lblIPPort.Location = new Point(6, 5);
            lblIPPort.Name = "lblIPPort";
            lblIPPort.Size = new Size(47, 13);
            lblIPPort.TabIndex = 4;
            lblIPPort.Text = "IP:Port";
            // 
            // pMainInfo
            // 
            pMainInfo.BackColor = Color.WhiteSmoke;
            pMainInfo.BorderStyle = BorderStyle.FixedSingle;
            pMainInfo.Controls.Add(cbTypeDevice);
            pMainInfo.Controls.Add(lblType);
            pMainInfo.Controls.Add(tbDisplayName);
            pMainInfo.Controls.Add(lblDisplayName);
            pMainInfo.Dock = DockStyle.Fill;
            pMainInfo.Location = new Point(0, 0);
            pMainInfo.Margin = new Padding(0);
            pMainInfo.Name = "pMainInfo";
            pMainInfo.Size = new Size(402, 50);
            pMainInfo.TabIndex = 62;
            // 
            // cbTypeDevice
            // 
            cbTypeDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTypeDevice.FormattingEnabled = true;
            cbTypeDevice.Location = new Point(9, 20);
            cbTypeDevice.Name = "cbTypeDevice";
            cbTypeDevice.Size = new Size(204, 21);
            cbTypeDevice.TabIndex = 51;
            cbTypeDevice.SelectionChangeCommitted += new EventHandler(cbTypeDevice_SelectionChangeCommitted);
            // 
            // lblType
            // 
            lblType.AutoSize = true;
            lblType.Location = new Point(6, 4);
            lblType.Name = "lblType";
            lblType.Size = new Size(37, 13);
            lblType.TabIndex = 52;
            lblType.Text = "Весы";
            // 
            // tbDisplayName
            // 
            tbDisplayName.BorderStyle = BorderStyle.FixedSingle;
            tbDisplayName.Location = new Point(219, 20);
            tbDisplayName.MaxLength = 255;
            tbDisplayName.Multiline = true;
            tbDisplayName.Name = "tbDisplayName";
            tbDisplayName.Size = new Size(175, 21);
            tbDisplayName.TabIndex = 2;
            // 
            // lblDisplayName
            // 
            lblDisplayName.AutoSize = true;
            lblDisplayName.Location = new Point(217, 4);
            lblDisplayName.Name = "lblDisplayName";
            lblDisplayName.Size = new Size(97, 13);
            lblDisplayName.TabIndex = 2;
            lblDisplayName.Text = "Имя устройства";
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lblConnectType);
            panel1.Controls.Add(cbConnectType);
            panel1.Controls.Add(btnOpenProperty);
            panel1.Controls.Add(lblInfo);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 50);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(402, 50);
            panel1.TabIndex = 63;
            // 
            // lblConnectType
            // 
            lblConnectType.AutoSize = true;
            lblConnectType.Location = new Point(10, 6);
            lblConnectType.Name = "lblConnectType";
            lblConnectType.Size = new Size(113, 13);
            lblConnectType.TabIndex = 62;
            lblConnectType.Text = "Тип подключения";
            // 
            // cbConnectType
            // 
            cbConnectType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbConnectType.FormattingEnabled = true;
            cbConnectType.Items.AddRange(new object[] { "COM (RS232\\USBtoCOM)", "Ethernet (LAN)" });
            cbConnectType.Location = new Point(9, 22);
            cbConnectType.Name = "cbConnectType";
            cbConnectType.Size = new Size(204, 21);
            cbConnectType.TabIndex = 61;
            cbConnectType.SelectionChangeCommitted += new EventHandler(cbConnectType_SelectionChangeCommitted);
            // 
            // btnOpenProperty
            // 
            btnOpenProperty.BackColor = Color.Gray;
            btnOpenProperty.FlatAppearance.BorderSize = 0;
            btnOpenProperty.FlatStyle = FlatStyle.Flat;
            btnOpenProperty.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnOpenProperty.ForeColor = Color.White;
            btnOpenProperty.Location = new Point(9, 3);
            btnOpenProperty.Name = "btnOpenProperty";
            btnOpenProperty.Size = new Size(204, 42);
            btnOpenProperty.TabIndex = 55;
            btnOpenProperty.Text = "Свойства драйвера";
            btnOpenProperty.UseVisualStyleBackColor = false;
            btnOpenProperty.Visible = false;
            btnOpenProperty.Click += new EventHandler(btnOpenProperty_Click);
            // 
            // lblInfo
            // 
            lblInfo.Dock = DockStyle.Right;
            lblInfo.Location = new Point(220, 0);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(180, 48);
            lblInfo.TabIndex = 60;
            lblInfo.Text = "Информационное сообщение";
            lblInfo.TextAlign = ContentAlignment.MiddleRight;
            lblInfo.Visible = false;
            // 
            // tcMain
            // 
            tcMain.Controls.Add(tpGeneral);
            tcMain.Controls.Add(tpGroups);
            tcMain.Dock = DockStyle.Fill;
            tcMain.Location = new Point(0, 0);
            tcMain.Name = "tcMain";
            tcMain.SelectedIndex = 0;
            tcMain.Size = new Size(416, 251);
            tcMain.TabIndex = 4;
            // 
            // tpGroups
            // 
            tpGroups.Controls.Add(tlpPrintGroups);
            tpGroups.Location = new Point(4, 22);
            tpGroups.Name = "tpGroups";
            tpGroups.Size = new Size(408, 225);
            tpGroups.TabIndex = 1;
            tpGroups.Text = "Группы";
            tpGroups.UseVisualStyleBackColor = true;
            // 
            // tlpPrintGroups
            // 
            tlpPrintGroups.ColumnCount = 1;
            tlpPrintGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpPrintGroups.Controls.Add(chbAllGroups, 0, 0);
            tlpPrintGroups.Controls.Add(tvGoodsGroups, 0, 1);
            tlpPrintGroups.Dock = DockStyle.Fill;
            tlpPrintGroups.Location = new Point(0, 0);
            tlpPrintGroups.Margin = new Padding(0);
            tlpPrintGroups.Name = "tlpPrintGroups";
            tlpPrintGroups.RowCount = 2;
            tlpPrintGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tlpPrintGroups.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpPrintGroups.Size = new Size(408, 225);
            tlpPrintGroups.TabIndex = 45;
            // 
            // chbAllGroups
            // 
            chbAllGroups.BackColor = Color.Transparent;
            chbAllGroups.Checked = true;
            chbAllGroups.CheckState = CheckState.Checked;
            chbAllGroups.Dock = DockStyle.Fill;
            chbAllGroups.FlatAppearance.BorderSize = 0;
            chbAllGroups.Location = new Point(3, 3);
            chbAllGroups.Name = "chbAllGroups";
            chbAllGroups.Size = new Size(402, 19);
            chbAllGroups.TabIndex = 43;
            chbAllGroups.Text = "Все группы товаров для передачи на весы";
            chbAllGroups.UseVisualStyleBackColor = false;
            chbAllGroups.CheckedChanged += new EventHandler(chbAllGroups_CheckedChanged);
            // 
            // tvGoodsGroups
            // 
            tvGoodsGroups.AllowDrop = true;
            tvGoodsGroups.BorderStyle = BorderStyle.FixedSingle;
            tvGoodsGroups.CheckBoxes = true;
            tvGoodsGroups.ContextMenuStrip = cmsMain;
            tvGoodsGroups.Dock = DockStyle.Fill;
            tvGoodsGroups.Enabled = false;
            tvGoodsGroups.FullRowSelect = true;
            tvGoodsGroups.HideSelection = false;
            tvGoodsGroups.HotTracking = true;
            tvGoodsGroups.LabelEdit = true;
            tvGoodsGroups.Location = new Point(3, 28);
            tvGoodsGroups.Name = "tvGoodsGroups";
            tvGoodsGroups.ShowNodeToolTips = true;
            tvGoodsGroups.Size = new Size(402, 194);
            tvGoodsGroups.TabIndex = 1;
            tvGoodsGroups.AfterCheck += new TreeViewEventHandler(tvGoodsGroups_AfterCheck);
            // 
            // cmsMain
            // 
            cmsMain.Items.AddRange(new ToolStripItem[] { tsmiCheckedAllGroups, tsmiNotCheckedAllGroups });
            cmsMain.Name = "cmsMain";
            cmsMain.Size = new Size(233, 48);
            // 
            // tsmiCheckedAllGroups
            // 
            tsmiCheckedAllGroups.Name = "tsmiCheckedAllGroups";
            tsmiCheckedAllGroups.Size = new Size(232, 22);
            tsmiCheckedAllGroups.Text = "Отметить все группы";
            tsmiCheckedAllGroups.Click += new EventHandler(tsmiChecked_Click);
            // 
            // tsmiNotCheckedAllGroups
            // 
            tsmiNotCheckedAllGroups.Name = "tsmiNotCheckedAllGroups";
            tsmiNotCheckedAllGroups.Size = new Size(232, 22);
            tsmiNotCheckedAllGroups.Text = "Снять отметки со всех групп";
            tsmiNotCheckedAllGroups.Click += new EventHandler(tsmiChecked_Click);
            // 
            // chbExportFile
            // 
            chbExportFile.BackColor = Color.Transparent;
            chbExportFile.Checked = true;
            chbExportFile.CheckState = CheckState.Checked;
            chbExportFile.FlatAppearance.BorderSize = 0;
            chbExportFile.Location = new Point(9, 46);
            chbExportFile.Name = "chbExportFile";
            chbExportFile.Size = new Size(121, 19);
            chbExportFile.TabIndex = 61;
            chbExportFile.Text = "Экспорт в файл";
            chbExportFile.UseVisualStyleBackColor = false;
            chbExportFile.Visible = false;
            // 
            // FScalesEdit_v2
            // 
            AutoScaleDimensions = new SizeF(7F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(416, 301);
            Controls.Add(tcMain);
            Controls.Add(pBottomButtons);
            Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FScalesEdit_v2";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Весы";
            Load += new EventHandler(FDevicesEdit_Load);
            pBottomButtons.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            tlpMain.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            pConnection.ResumeLayout(false);
            pConnection.PerformLayout();
            pMainInfo.ResumeLayout(false);
            pMainInfo.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            tcMain.ResumeLayout(false);
            tpGroups.ResumeLayout(false);
            tlpPrintGroups.ResumeLayout(false);
            cmsMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
