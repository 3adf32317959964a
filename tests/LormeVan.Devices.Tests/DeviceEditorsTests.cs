using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

namespace LormeVan.Devices.Tests
{
    /// <summary>
    /// The editors the device list (FDictionaryDevices) opens for terminals, УТМ, displays and the services (ЭДО, ВЕТИС,
    /// ДМДК, ТСПИоТ): a device added through its editor is saved to the device files and opens again with its fields.
    /// </summary>
    [Collection("SqlServer")]
    public class DeviceEditorsTests
    {
        private readonly System.Text.StringBuilder messages = new System.Text.StringBuilder();

        public DeviceEditorsTests(SqlServerFixture sql)
        {
            CurrentSettings_v2.ConnectionString = sql.NewDatabase();
            CurrentSettings_v2.ActiveUser = new User_v3 { ID = 1, PrintName = "Кассир" };
            AppLogs.ShowMessage = (message, status) => messages.AppendLine(message);
            Directory.CreateDirectory(Paths.PathDataApp);
            File.Delete(DevicesRegistry.GetDevicesXmlPath());
            File.Delete(DevicesRegistry.GetDevicesJsonPath());
            Devices_v2.Load();
        }

        private static T Field<T>(Form form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        private static void Press(Form form, string handler, EventArgs args = null) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, args ?? EventArgs.Empty });

        /// <summary>Runs the steps on the editor T once it shows, then closes it if the steps left it open.</summary>
        private static Timer When<T>(Action<T> steps) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                steps(form);
                if (form.Visible) form.Close();
            };
            timer.Start();
            return timer;
        }

        /// <summary>Opens the device list on a group; with edit false presses Add, else opens the group's first device.</summary>
        private static void OpenEditor<T>(EDeviceType group, bool edit, Action<T> steps) where T : Form
        {
            using (var list = new FDictionaryDevices())
            using (When(steps))
            {
                list.Show();
                var groupBox = Field<Control>(list, "khgDevices");
                groupBox.Tag = ((int)group).ToString();
                Field<BindingSource>(list, "bsDevices").DataSource = Devices_v2.AllDevices.Where(d => d.GroupID == group).ToList();
                if (edit)
                    Press(list, "dgvDevices_CellDoubleClick", new DataGridViewCellEventArgs(Field<DataGridViewColumn>(list, "colName").Index, 0));
                else
                    Press(list, "bshgAdd_Click");
                list.Close();
            }
        }

        /// <summary>The saved device of the group, read back from the device files.</summary>
        private static Devices_v2 Saved(EDeviceType group)
        {
            Devices_v2.Load();
            return Devices_v2.AllDevices.Single(d => d.GroupID == group);
        }

        /// <summary>The text of the message window shown over the editor, which is then closed.</summary>
        private static string CloseMessage(Form editor)
        {
            var message = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != editor && f.Owner == editor);
            if (message == null) return string.Empty;
            var text = string.Join("\n", message.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).Select(c => c.Text));
            message.Close();
            return text;
        }

        private static void Set(Form form, string field, string text) => Field<Control>(form, field).Text = text;

        [Fact]
        public void PosTerminalIsSavedAndOpensAgainWithItsFields()
        {
            OpenEditor<FPOSEdit>(EDeviceType.Pos, false, editor =>
            {
                Set(editor, "tbDisplayName", "Терминал 1");
                Set(editor, "tbSerialNumber", "SN-42");
                Set(editor, "tbCodeISO", "643");
                Field<ComboBox>(editor, "cbTypeDevice").SelectedValue = (int)EPosModel.Sberbank;
                Press(editor, "btnSave_Click");
            });

            var pos = Saved(EDeviceType.Pos);
            Assert.Equal(("Терминал 1", "SN-42", "643", (int)EPosModel.Sberbank), (pos.Name, pos.SerialNumber, pos.CurrencyCode, pos.Model));
            Assert.Equal("643", Assert.IsType<PosDevice>(DevicesRegistry.FindByGuid(pos.GUID)).CurrencyCode);

            string shown = null;
            OpenEditor<FPOSEdit>(EDeviceType.Pos, true, editor => shown = Field<Control>(editor, "tbSerialNumber").Text);
            Assert.Equal("SN-42", shown);
        }

        [Fact]
        public void UtmIsSavedWithItsAddressAndShopAndOpensAgain()
        {
            OpenEditor<FUTMEdit>(EDeviceType.Utm, false, editor =>
            {
                Set(editor, "tbDisplayName", "УТМ магазина");
                Set(editor, "tbIPPort", "127.0.0.1:8080");
                Field<CheckBox>(editor, "chbUseUTMSale").Checked = true;
                Field<ComboBox>(editor, "cbVatGroups").SelectedValue = 4;
                Field<ComboBox>(editor, "cbTaxSystem").SelectedValue = 6;
                Press(editor, "btnSave_Click");
            });

            var utm = Saved(EDeviceType.Utm);
            Assert.Equal(("УТМ магазина", "127.0.0.1:8080", true, 1, 4, 6), (utm.Name, utm.IPPort, utm.UseUTMSale, utm.ObjectID, utm.VatGroupID, utm.TaxSystem));
            Assert.True(Assert.IsType<UtmDevice>(DevicesRegistry.FindByGuid(utm.GUID)).UseUTMSale);

            // Reopened, the editor shows the saved object, VAT group and tax system (Save refuses an empty object).
            string shown = null;
            object[] values = null;
            OpenEditor<FUTMEdit>(EDeviceType.Utm, true, editor =>
            {
                shown = Field<Control>(editor, "tbIPPort").Text;
                values = new[] { "cbObjects", "cbVatGroups", "cbTaxSystem" }.Select(c => Field<ComboBox>(editor, c).SelectedValue)
                    .Append(Field<CheckBox>(editor, "chbUseUTMSale").Checked).ToArray();
            });
            Assert.Equal("127.0.0.1:8080", shown);
            Assert.Equal(new object[] { 1, 4, 6, true }, values);
        }

        [Fact]
        public void DisplayIsSavedWithItsLinesAndOpensAgain()
        {
            OpenEditor<FDisplayClientEdit>(EDeviceType.DisplayClient, false, editor =>
            {
                var model = Field<ComboBox>(editor, "cbTypeDevice");
                model.SelectedValue = (int)EModelDisplayClient.SHTRIH_T_D3;
                Press(editor, "cbTypeDevice_SelectionChangeCommitted");
                Set(editor, "tbDisplayName", "Дисплей");
                Set(editor, "tbTestLine1", "Добро пожаловать");
                Press(editor, "btnSave_Click");
            });

            var display = Saved(EDeviceType.DisplayClient);
            Assert.Equal(("Дисплей", (int)EModelDisplayClient.SHTRIH_T_D3), (display.Name, display.Model));
            Assert.StartsWith("Добро пожаловать;", display.Advertising);

            string shown = null;
            OpenEditor<FDisplayClientEdit>(EDeviceType.DisplayClient, true, editor => shown = Field<Control>(editor, "tbTestLine1").Text);
            Assert.Equal("Добро пожаловать", shown);
        }

        [Fact]
        public void DisplayOnAComPortIsNotSavedWithoutAPort()
        {
            OpenEditor<FDisplayClientEdit>(EDeviceType.DisplayClient, false, editor =>
            {
                Field<ComboBox>(editor, "cbTypeDevice").SelectedValue = (int)EModelDisplayClient.ATOL_PD2800_EPSON;
                Field<ComboBox>(editor, "cbCOMNumber").SelectedIndex = -1;
                Press(editor, "btnSave_Click");
            });

            Assert.Contains("нет доступных COM портов", messages.ToString());
            Assert.Empty(Devices_v2.AllDevices);
        }

        /// <summary>A new EDO device is refused without its shop ("Объект не выбран"), then saved with it and opens again with its operator.</summary>
        [Fact]
        public void EdoAccountIsRefusedWithoutItsShop_AndSavedWithIt()
        {
            string refused = null;
            OpenEditor<FEDOEdit>(EDeviceType.EDO, false, editor =>
            {
                Field<ComboBox>(editor, "cbProvider").SelectedValue = (int)CylaRen.EDOProvider.Potok;
                Set(editor, "tbInn", "7700000000");
                // Mono draws its message box itself (MessageBox+MessageBoxForm): its text is a field.
                var boxes = new Timer { Interval = 50 };
                boxes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(box =>
                {
                    refused = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box) as string;
                    box.Close();
                });
                using (boxes)
                {
                    boxes.Start();
                    Press(editor, "btnSave_Click");
                }
                Assert.Equal(DialogResult.None, editor.DialogResult);
                Field<ComboBox>(editor, "cbObjects").SelectedIndex = 0;
                Press(editor, "btnSave_Click");
            });
            Assert.Equal("Объект не выбран", refused);

            var edo = Saved(EDeviceType.EDO);
            Assert.Equal(("ЭДО Поток", "3", "7700000000"), (edo.Name, edo.EDOProvider, edo.INN_Org));
            Assert.NotEqual(0, edo.ObjectID);
            Assert.Equal(3, Assert.IsType<EdoDevice>(DevicesRegistry.FindByGuid(edo.GUID)).Driver);

            string shown = null;
            OpenEditor<FEDOEdit>(EDeviceType.EDO, true, editor => shown = Field<ComboBox>(editor, "cbProvider").Text);
            Assert.Equal("Поток", shown);
        }

        [Fact]
        public void VetisAccountIsSavedAndOpensAgain()
        {
            OpenEditor<FVetisEdit>(EDeviceType.VETIS, false, editor =>
            {
                Set(editor, "tbToken", "api-key");
                Set(editor, "tbVetisLogin", "vet-user");
                Set(editor, "tbCompanyGuid", "company-guid");
                Press(editor, "btnSave_Click");
            });

            var vetis = Assert.IsType<VetisDevice>(DevicesRegistry.FindByGuid(Saved(EDeviceType.VETIS).GUID));
            Assert.Equal(("api-key", "vet-user", "company-guid"), (vetis.Token, vetis.VetisLogin, vetis.CompanyGuid));

            string shown = null;
            OpenEditor<FVetisEdit>(EDeviceType.VETIS, true, editor => shown = Field<Control>(editor, "tbCompanyGuid").Text);
            Assert.Equal("company-guid", shown);
        }

        [Fact]
        public void DmdkModuleIsSavedAndItsStatusNeedsAnAddress()
        {
            string status = null;
            OpenEditor<FDMDKEdit>(EDeviceType.DMDK, false, editor =>
            {
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) => { var text = CloseMessage(editor); if (text != string.Empty) { status = text; timer.Stop(); } };
                timer.Start();
                Press(editor, "btnStatus_Click");
                Set(editor, "tbIpPort", "127.0.0.1:8090");
                Press(editor, "btnSave_Click");
            });
            Assert.Contains("Не указан адрес подключения", status);

            var dmdk = Assert.IsType<DmdkDevice>(DevicesRegistry.FindByGuid(Saved(EDeviceType.DMDK).GUID));
            Assert.Equal(("127.0.0.1", 8090), (dmdk.Connection.IP, dmdk.Connection.Port));
        }

        [Fact]
        public void TspiotServiceIsSavedForItsProviderAndReportsNoConnection()
        {
            string check = null;
            OpenEditor<FTspiotEdit>(EDeviceType.TSPIOT, false, editor =>
            {
                // Nothing listens on this port.
                Set(editor, "tbIpPort", "127.0.0.1:9");
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) => { var text = CloseMessage(editor); if (text != string.Empty) { check = text; timer.Stop(); } };
                timer.Start();
                Press(editor, "btnCheck_Click");
                Press(editor, "btnSave_Click");
            });
            Assert.Contains("Нет связи с сервисом ТСПИоТ", check);

            Assert.True(Tspiot.IsAny);
            var tspiot = Assert.IsType<TspiotDevice>(DevicesRegistry.FindByGuid(Saved(EDeviceType.TSPIOT).GUID));
            Assert.Equal((int)ETspiotDriver.ESP, tspiot.Driver);
        }
            /// <summary>The legacy device dictionary on the given group's node, with Add pressed; then it closes.</summary>
        private static void AddInDictionary<T>(string group, Action<T> steps) where T : Form
        {
            using (var dictionary = new FDictionarySpecial { TypeData = ECodeDataType.Devices })
            using (When(steps))
            {
                dictionary.Show();
                var tree = Field<TreeView>(dictionary, "tvDictionary");
                tree.SelectedNode = tree.Nodes[group];
                Press(dictionary, "AddRecord_Click");
                dictionary.Close();
            }
        }

        [Fact]
        public void RightClickOnTheHeaderOfAnEmptyDeviceGroupOpensTheMenuWithStatusOff()
        {
            using (var dictionary = new FDictionarySpecial { TypeData = ECodeDataType.Devices })
            {
                dictionary.Show();
                var grid = Field<DataGridView>(dictionary, "dgvDictionarySpecial");
                var menu = Field<ContextMenuStrip>(dictionary, "cmsDictionarySpecial");
                // The click WinForms raises for a right-click on the column header (row -1); Mono's grid raises none there.
                typeof(FDictionarySpecial).GetMethod("dgwDictionary_CellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dictionary,
                    new object[] { grid, new DataGridViewCellMouseEventArgs(grid.Columns["Name"].Index, -1, 10, 10, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0)) });
                Assert.True(menu.Visible);
                Assert.False(Field<ToolStripMenuItem>(dictionary, "tsmiStatus").Enabled);
                menu.Close();
                dictionary.Close();
            }
        }

        [Fact]
        public void ScannerAddedInTheDeviceDictionaryIsWrittenToTheDeviceTable()
        {
            AddInDictionary<FReaderScanerEdit>("5", editor =>
            {
                Set(editor, "tbName", "Сканер кассы");
                Field<ComboBox>(editor, "cbCOMNumber").Text = "/dev/ttyUSB0";
                Press(editor, "btnSave_Click");
            });
            // A cancelled editor adds nothing.
            AddInDictionary<FReaderScanerEdit>("5", editor => Field<Button>(editor, "btnCancel").PerformClick());

            var scanner = DeviceManager.Devices.GetDevices.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(("Сканер кассы", "/dev/ttyUSB0", "9600", "5"), (scanner["Name"], scanner["COMNumber"], scanner["BaudRate"].ToString(), scanner["GroupID"].ToString()));
            // The device list reads the table's file too.
            Devices_v2.Load();
            Assert.Equal((EDeviceType.Scanner, "/dev/ttyUSB0"), (Devices_v2.AllDevices.Single().GroupID, Devices_v2.AllDevices.Single().COMNumber));
        }

        [Fact]
        public void PrinterAddedInTheDeviceDictionaryOpensItsEditorAndIsWritten()
        {
            AddInDictionary<FDevicesEdit_v2>("4", editor =>
            {
                Assert.Equal((int)EModelDevice.Standart_57, Field<ComboBox>(editor, "cbTypeDevice").SelectedValue);
                Field<Control>(editor, "tbDisplayName").Text = "Кухня";
                editor.ValidateChildren();
                Press(editor, "btnSave_Click");
            });

            var printer = DeviceManager.Devices.GetDevices.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(("Кухня", "4", "8"), (printer["Name"], printer["GroupID"].ToString(), printer["DeviceType"].ToString()));
        }
    }
}
