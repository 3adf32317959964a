using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorroTra.FP.FakeDevice;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

// The device list files and the registry are shared by every test of this assembly.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LormeVan.Devices.Tests
{
    /// <summary>
    /// The device menu: the device list (FDictionaryDevices) adds a fiscal printer through its editor (FDevicesEdit_v3),
    /// saves it to the device list files, and the editor's X report goes through the saved model's driver.
    /// </summary>
    [Collection("SqlServer")]
    public class DeviceMenuTests
    {
        private readonly System.Text.StringBuilder messages = new System.Text.StringBuilder();

        public DeviceMenuTests(SqlServerFixture sql)
        {
            CurrentSettings_v2.ConnectionString = sql.NewDatabase();
            CurrentSettings_v2.ActiveUser = new User_v3 { ID = 1, PrintName = "Кассир" };
            AppLogs.ShowMessage = (message, status) => messages.AppendLine(message);
            Directory.CreateDirectory(Paths.PathDataApp);
            File.Delete(DevicesRegistry.GetDevicesXmlPath());
            File.Delete(DevicesRegistry.GetDevicesJsonPath());
            Devices_v2.Load();
        }

        /// <summary>Runs the action on the first open form of type T once it shows (one step of a dialog).</summary>
        private static Timer When<T>(Action<T> action) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                action(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Answers the fake device's dialog with the given outcome code.</summary>
        private static Timer Answer(int code) => When<FFakeCodes>(dialog => { dialog.resultCode = code; dialog.Close(); });

        private static object Field(Form form, string name) =>
            form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        private static void Press(Form form, string handler, EventArgs args = null) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, args ?? EventArgs.Empty });

        /// <summary>Opens the device list and presses Add; the editor gets the given steps, then the list closes.</summary>
        private static void AddFiscalPrinter(Action<FDevicesEdit_v3> edit)
        {
            using (var list = new FDictionaryDevices())
            using (When(edit))
            {
                list.Show();
                Press(list, "bshgAdd_Click");
                list.Close();
            }
        }

        private static void ChooseFakeDevice(FDevicesEdit_v3 editor) =>
            ((ComboBox)Field(editor, "cbTypeDevice")).SelectedValue = (int)EModelDevice.Custom;

        private static int ReceiptCount(int receiptType)
        {
            using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new SqlCommand("SELECT COUNT(*) FROM Receipts WHERE ReceiptType = @type", connection))
            {
                command.Parameters.AddWithValue("@type", receiptType);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        [Fact]
        public void FakeCashRegisterAddedFromTheDeviceListIsSavedAndTakesTheXReport()
        {
            AddFiscalPrinter(editor =>
            {
                ChooseFakeDevice(editor);
                Press(editor, "btnSave_Click");
            });

            Devices_v2.Load();
            var device = Devices_v2.AllDevices.Single();
            Assert.Equal(EDeviceType.FiscalPrinter, device.GroupID);
            Assert.Equal((int)EModelDevice.Custom, device.Model);
            Assert.Equal("Фиктивная касса", device.Name);
            var printer = Assert.IsType<PrinterDevice>(DevicesRegistry.AllDevices.Single());
            Assert.Equal(device.GUID, printer.GUID);
            Assert.Equal((int)EModelDevice.Custom, printer.Driver);

            // The saved device's editor, opened from the list, takes the X report through the fake device.
            using (var list = new FDictionaryDevices())
            using (When<FDevicesEdit_v3>(editor =>
            {
                using (Answer(0))
                    Press(editor, "btnXReport_Click");
                editor.Close();
            }))
            {
                list.Show();
                var name = (DataGridViewColumn)Field(list, "colName");
                Press(list, "dgvDevices_CellDoubleClick", new DataGridViewCellEventArgs(name.Index, 0));
                list.Close();
            }
            Assert.Equal(1, ReceiptCount(BusinesLogic.EReceiptType.ReportX.ID()));
        }

        /// <summary>The X report of a new device, taken from its editor before it is saved; the editor is then cancelled.</summary>
        private void XReportOfNewDevice(EModelDevice model, int answer)
        {
            AddFiscalPrinter(editor =>
            {
                ((ComboBox)Field(editor, "cbTypeDevice")).SelectedValue = (int)model;
                using (Answer(answer))
                    Press(editor, "btnXReport_Click");
                Press(editor, "btnCancel_Click");
            });
        }

        [Fact]
        public void XReportFailsWithTheDevicesMessageAndWritesNoReceipt()
        {
            // The fake device answers "no connection".
            XReportOfNewDevice(EModelDevice.Custom, 1);
            Assert.Contains("Нет связи с устройством", messages.ToString());

            // A model whose driver component is not installed says so (not found, or not creatable here).
            XReportOfNewDevice(EModelDevice.ATOL_DTO_10, 0);
            Assert.Contains("компонент", messages.ToString());

            Assert.Equal(0, ReceiptCount(BusinesLogic.EReceiptType.ReportX.ID()));
            Assert.Empty(Devices_v2.AllDevices);
        }

        [Fact]
        public void SaveWithAnInvalidCashierInnIsRefusedAndNothingIsWritten()
        {
            DialogResult result = DialogResult.None;
            AddFiscalPrinter(editor =>
            {
                ChooseFakeDevice(editor);
                ((TextBox)Field(editor, "tbUniqueCode")).Text = "123";
                Press(editor, "btnSave_Click");
                result = editor.DialogResult;
                Press(editor, "btnCancel_Click");
            });

            Assert.Equal(DialogResult.None, result);
            Assert.NotEqual(string.Empty, messages.ToString());
            Assert.False(File.Exists(DevicesRegistry.GetDevicesXmlPath()));
            Assert.Empty(Devices_v2.AllDevices);
        }
    }
}
