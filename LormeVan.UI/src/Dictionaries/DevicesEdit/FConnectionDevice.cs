using System;
using System.Windows.Forms;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;

namespace LormeVan.UI.Dictionaries.DevicesEdit
{
    /// <summary>
    /// Параметры связи устройства (FDevicesEdit_v3, «Настроить»): правит переданный Connection на месте по OK.
    /// </summary>
    public class FConnectionDevice : Form
    {
        readonly Connection connection;
        readonly ComboBox cbConnectType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        readonly ComboBox cbCOM = new ComboBox { Dock = DockStyle.Fill };
        readonly ComboBox cbBaudRate = new ComboBox { Dock = DockStyle.Fill };
        readonly TextBox tbIPPort = new TextBox { Dock = DockStyle.Fill };
        readonly TextBox tbLogin = new TextBox { Dock = DockStyle.Fill };
        readonly TextBox tbPassword = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
        readonly NumericUpDown nudTimeOut = new NumericUpDown { Dock = DockStyle.Fill, Maximum = 600000 };
        readonly TextBox tbDeviceID = new TextBox { Dock = DockStyle.Fill };

        /// <param name="isWebServer">Передаётся вызывающим (модель 12); на поля формы не влияет.</param>
        public FConnectionDevice(Connection connection, bool isWebServer)
        {
            this.connection = connection;
            Text = Lang.ТипПодключения;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            Width = 420;
            Height = 340;

            cbConnectType.Items.AddRange(new object[] { "COM", "TCP/IP" });
            cbCOM.Items.AddRange(DeviceUiCatalog.ComPorts);
            cbBaudRate.Items.AddRange(DeviceUiCatalog.BaudRates);

            var tlp = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(tlp, Lang.ТипПодключения, cbConnectType);
            AddRow(tlp, "COM", cbCOM);
            AddRow(tlp, "BaudRate", cbBaudRate);
            AddRow(tlp, "IP:Port", tbIPPort);
            AddRow(tlp, "Login", tbLogin);
            AddRow(tlp, Lang.Password, tbPassword);
            AddRow(tlp, "TimeOut", nudTimeOut);
            AddRow(tlp, "ID", tbDeviceID);

            var btnSave = new Button { Text = Lang.Save, DialogResult = DialogResult.OK, Width = 100 };
            var btnCancel = new Button { Text = Lang.Cancel, DialogResult = DialogResult.Cancel, Width = 100 };
            var pButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            pButtons.Controls.Add(btnCancel);
            pButtons.Controls.Add(btnSave);
            Controls.Add(tlp);
            Controls.Add(pButtons);
            AcceptButton = btnSave;
            CancelButton = btnCancel;

            cbConnectType.SelectedIndex = connection.ConnectType == (int)EConnectType.TCP ? 1 : 0;
            cbCOM.Text = connection.COM;
            cbBaudRate.Text = connection.BaudRate.ToString();
            tbIPPort.Text = connection.IPPort;
            tbLogin.Text = connection.Login;
            tbPassword.Text = connection.Password;
            nudTimeOut.Value = Math.Min(Math.Max(connection.TimeOut, 0), (int)nudTimeOut.Maximum);
            tbDeviceID.Text = connection.DeviceID;

            btnSave.Click += (s, e) =>
            {
                connection.ConnectType = cbConnectType.SelectedIndex == 1 ? (int)EConnectType.TCP : (int)EConnectType.COM;
                connection.COM = cbCOM.Text;
                connection.BaudRate = int.TryParse(cbBaudRate.Text, out int baudRate) ? baudRate : connection.BaudRate;
                connection.IPPort = tbIPPort.Text;
                connection.Login = tbLogin.Text;
                connection.Password = tbPassword.Text;
                connection.TimeOut = (int)nudTimeOut.Value;
                connection.DeviceID = tbDeviceID.Text;
            };
        }

        static void AddRow(TableLayoutPanel tlp, string caption, Control control)
        {
            tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
            tlp.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
            tlp.Controls.Add(control);
        }
    }
}
