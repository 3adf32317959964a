/*
 * Edits one controller record in a modal dialog and writes the changes back into the same object
 * it was given. The constructor fills the model, COM port and baud rate lists, then the Load
 * handler copies the device's values into the controls and builds the group tree.
 * LoadDeviceOptions and ConnectionCotrolsChange show or lock the connection panels whenever the
 * model or connection type changes. On save, the checked groups are packed into a comma-separated
 * ID string and every field is assigned before DialogResult is set to OK.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FControllerEdit : Form
    {
        /// <summary>
        /// Edited in place: its fields change only in btnSave_Click, so a cancelled dialog leaves
        /// the object as it was.
        /// </summary>
        private readonly Devices_v2 device;
        /// <summary>
        /// Either "0", meaning all groups, or a comma-separated list of group IDs taken from the
        /// tree nodes' Tag values.
        /// </summary>
        private string printGroups;

        public FControllerEdit(Devices_v2 device)
        {
            this.device = device;
            InitializeComponent();
            TranslateUI();

            // Binding this data source replaces the single item set up in the designer;
            // SelectedValue then holds a controller ID that later code casts to EModelController.
            cbTypeDevice.DataSource = Devices_v2.Controllers;
            cbTypeDevice.ValueMember = "ID";
            cbTypeDevice.DisplayMember = "Name";

            // Lists only the ports present when the dialog is built, so a saved COM name that is
            // no longer present has no matching item.
            var portNames = SerialPort.GetPortNames();
            cbCOMNumber.Items.Clear();
            cbCOMNumber.Items.AddRange(portNames);

            string[] arrBaud = {"1200", "2400", "4800", "9600", "14400",
                "19200", "38400", "56000", "57600", "115200"
            };
            cbBaudRate.Items.Clear();
            cbBaudRate.Items.AddRange(arrBaud);
        }

        private void TranslateUI()
        {
            tpReport.Text = Lang.Группы;
            chbAllGroups.Text = Lang.ВсеГруппыСтолов;

            tpGeneral.Text = Lang.Основная;
            btnTestOn.Text = Lang.ВключитьСтолыТест;
            btnTestOff.Text = Lang.ОтключитьСтолыТест;
            lblType.Text = Lang.Контроллер;
            lblDisplayName.Text = Lang.ИмяУстройства;
            lblIPPort.Text = Lang.IPПорт;
            lblBaudRate.Text = Lang.Скорость;
            lblConnectionType.Text = Lang.ТипПодключения;

            btnCancel.Text = Lang.Cancel;
            btnSave.Text = Lang.Save;
            Text = Lang.Контроллер;
        }

        private void FControllerEdit_Load(object sender, EventArgs e)
        {
            // The item order is COM, Ethernet, so the index is used directly as the
            // EConnectType value.
            cbConnectionType.SelectedIndex = device.ConnectType;
            cbTypeDevice.SelectedValue = device.Model;
            tbDisplayName.Text = device.Name;

            tbIPPort.Text = device.IPPort;
            cbCOMNumber.Text = device.COM;
            cbBaudRate.Text = device.BaudRate.ToString();

            // группы печати
            printGroups = device.PrintGroups;
            // "0" ticks the all-groups box and locks the tree; any other value, including an empty
            // one, leaves the tree editable.
            if (printGroups == "0")
            {
                tvGroups.Enabled = false;
                chbAllGroups.Checked = true;
            }
            else
            {
                tvGroups.Enabled = true;
                chbAllGroups.Checked = false;
            }

            //группы принтеров
            FillTreeView(tvGroups, DictionaryGroups.GetGroupsList(ECodeDataType.Devices));

            // Called last so the panel layout follows the model and connection type that were just
            // loaded.
            LoadDeviceOptions();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
        }

        private void cbTypeDevice_SelectionChangeCommitted(object sender, EventArgs e)
        {
            LoadDeviceOptions();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // For the Microinvest model, a non-network connection with no COM port chosen is
            // refused: a warning is logged and the dialog stays open with nothing written.
            if ((EModelController)cbTypeDevice.SelectedValue == EModelController.Microinvest &&
                cbConnectionType.SelectedIndex != (int)EConnectType.TCP && string.IsNullOrWhiteSpace(cbCOMNumber.Text))
            {
                AppLogs.MessageLog(Lang.СохранениеНеВозможноНетДоступныхCOMПортов, ELogStatus.Warning, true);
                return;
            }

            if (chbAllGroups.Checked)
                printGroups = "0";
            else
                CallRecursive(tvGroups);

            // A blank display name falls back to the model's display text from the combo box.
            device.Name = string.IsNullOrWhiteSpace(tbDisplayName.Text) ? cbTypeDevice.Text : tbDisplayName.Text;
            device.ConnectType = cbConnectionType.SelectedIndex;
            device.Model = (int)cbTypeDevice.SelectedValue;
            device.IPPort = tbIPPort.Text;
            device.COM = cbCOMNumber.Text;
            device.BaudRate = ConvertString.ToInt(cbBaudRate.Text);
            device.PrintGroups = printGroups;
            // Setting DialogResult closes the modal dialog, and the caller sees OK.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Walks the subtree depth-first and appends each checked node's ID to printGroups after
        /// the IDs collected so far.
        /// </summary>
        private void PrintRecursive(TreeNode treeNode)
        {
            foreach (TreeNode tn in treeNode.Nodes)
            {
                if (tn.Checked)
                    printGroups = string.IsNullOrWhiteSpace(printGroups)
                        ? tn.Tag.ToString()
                        : $"{printGroups},{tn.Tag}";

                PrintRecursive(tn);
            }
        }

        /// <summary>
        /// Clears printGroups and rebuilds it in tree order. For example, top node 1 checked with
        /// checked child 5, then top node 3 checked, gives "1,5,3". If nothing is checked, the
        /// string stays empty.
        /// </summary>
        private void CallRecursive(TreeView treeView)
        {
            TreeNodeCollection nodes = treeView.Nodes;
            printGroups = string.Empty;
            foreach (TreeNode n in nodes)
            {
                if (n.Checked)
                    printGroups = string.IsNullOrWhiteSpace(printGroups)
                        ? n.Tag.ToString()
                        : $"{printGroups},{n.Tag}";

                PrintRecursive(n);
            }
        }

        /// <summary>
        /// Roots are the groups with ParentID 0. When printGroups is null or blank every node
        /// starts checked; otherwise a node is checked only if its ID appears in the list.
        /// </summary>
        private void FillTreeView(TreeView treeView, List<DictionaryGroups> tablesGroups)
        {
            treeView.Nodes.Clear();
            var topNodes = tablesGroups.Where(g => g.ParentID == 0).ToList();
            foreach (var node in topNodes)
            {
                TreeNode treeNode = new TreeNode(node.Name) { Tag = node.ID };
                if (string.IsNullOrWhiteSpace(printGroups))
                    treeNode.Checked = true;
                else
                    foreach (string p in printGroups.Split(','))
                        if (p == treeNode.Tag.ToString())
                            treeNode.Checked = true;

                treeView.Nodes.Add(treeNode);
                FillNode(treeNode, tablesGroups);
            }
        }

        private void FillNode(TreeNode parentNode, List<DictionaryGroups> tablesGroups)
        {
            // Children are the groups whose ParentID equals this node's ID; recursion stops at
            // groups that have no children.
            var Nodes = tablesGroups.Where(g => g.ParentID == ConvertString.ToInt(parentNode.Tag)).ToList();
            foreach (var node in Nodes)
            {
                TreeNode treeNode = new TreeNode(node.Name) { Tag = node.ID };
                if (string.IsNullOrWhiteSpace(printGroups))
                    treeNode.Checked = true;
                else
                    foreach (string p in printGroups.Split(','))
                        if (p == treeNode.Tag.ToString())
                            treeNode.Checked = true;

                parentNode.Nodes.Add(treeNode);
                FillNode(treeNode, tablesGroups);
            }
        }

        private void chbAllGroups_CheckedChanged(object sender, EventArgs e)
        {
            tvGroups.Enabled = !(sender as CheckBox).Checked;
        }

        /// <summary>
        /// The designer gives the on button Tag "1" and the off button Tag "0", so one handler
        /// serves both. The test runs on the device object, which holds the last saved values
        /// rather than unsaved edits in the form.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            device.ControllerTest(Convert.ToInt32(button.Tag) == 1);
        }

        private void cbConnectionType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            LoadDeviceOptions();
        }

        /// <summary>
        /// Unlocks both panels first so that moving away from a locked model undoes the locking.
        /// The Fictitious model is forced to COM and both panels are disabled; models not matched
        /// here keep the panels enabled and the layout unchanged.
        /// </summary>
        private void LoadDeviceOptions()
        {
            pConnectionType.Enabled = true;
            pEthernet.Enabled = true;
            switch ((EModelController)cbTypeDevice.SelectedValue)
            {
                case EModelController.Microinvest:
                    ConnectionCotrolsChange();
                    break;
                case EModelController.Fictitious:
                    cbConnectionType.SelectedIndex = (int)EConnectType.COM;
                    ConnectionCotrolsChange();
                    pConnectionType.Enabled = false;
                    pEthernet.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Rows 3 and 4 of tlpCommon hold the Ethernet and COM panels. Setting the unused row's
        /// height to 0 collapses it, which moves the test buttons up. Other index values, such as
        /// -1, leave the layout as it is.
        /// </summary>
        private void ConnectionCotrolsChange()
        {
            switch ((EConnectType)cbConnectionType.SelectedIndex)
            {
                case EConnectType.COM:
                    tlpCommon.RowStyles[3].Height = 0;
                    pEthernet.Visible = false;
                    tlpCommon.RowStyles[4].Height = 46;
                    pCOM.Visible = true;
                    break;
                case EConnectType.Ethernet:
                    tlpCommon.RowStyles[3].Height = 46;
                    pEthernet.Visible = true;
                    tlpCommon.RowStyles[4].Height = 0;
                    pCOM.Visible = false;
                    break;
            }
        }
    }
}
