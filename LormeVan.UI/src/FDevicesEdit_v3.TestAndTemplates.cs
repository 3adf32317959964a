using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using TemplateReceipt = LormeVan.DeviceManager.TemplateReceipt;

namespace LormeVan.UI
{
    /// <summary>
    /// Handlers of the device form's designer for the connection test, the driver site, the printer name and the
    /// receipt templates, and GetDevice: a copy of the device as the form shows it now.
    /// </summary>
    public partial class FDevicesEdit_v3 : Form
    {
        /// <summary>
        /// Copy of the device with the model, name and connection chosen on the form, for the test, reports,
        /// money in/out and the drawer. The edited device itself changes only on save.
        /// </summary>
        void GetDevice(out Devices_v2 dev)
        {
            dev = Serializing_v2.GetDeepClone(device);
            dev.Model = (int)cbTypeDevice.SelectedValue;
            dev.Name = string.IsNullOrWhiteSpace(tbDisplayName.Text) ? cbTypeDevice.Text : tbDisplayName.Text;
            dev.BaudRate = device.Connection.BaudRate;
            dev.COM = device.Connection.COM;
            dev.ConnectType = device.Connection.ConnectType;
            dev.IPPort = device.Connection.IPPort;
            dev.Login = device.Connection.Login;
            dev.Password = device.Connection.Password;
            dev.TimeOut = device.Connection.TimeOut;
            dev.ID = deviceId;
            dev.Connection = device.Connection;
        }

        /// <summary>Проверка связи: запрос информации у устройства.</summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            GetDevice(out Devices_v2 dev);
            var data = new Scripts.DataTemplate { opData = new OperationData() };
            var info = PrinterService.GetInfo(DeviceMapper_v3.ToV3(dev) as PrinterDevice, data);
            if (info == null)
                AppLogs.MessageLog(string.IsNullOrWhiteSpace(data.Response) ? "Нет связи с устройством" : data.Response, ELogStatus.Error, true);
            else
                AppLogs.ShowInfo(dev.Name + ": OK");
        }

        /// <summary>Сайт производителя или страница драйверов выбранной модели (Tag задаёт LoadDeviceOptions_v2).</summary>
        private void bshgDownloadDriver_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(bshgDownloadDriver.Tag?.ToString()))
                Process.Start(bshgDownloadDriver.Tag.ToString());
        }

        /// <summary>У моделей с печатью на принтер Windows в IPPort хранится имя принтера.</summary>
        private void cbPrinterName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            device.Connection.IPPort = cbPrinterName.Text;
        }

        /// <summary>Показывает шаблон устройства для выбранного типа чека.</summary>
        private void cbReceiptTemplateType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            TemplateReceipt template = device.Templates.FirstOrDefault(t => t.Type == (EReceiptTemplateType)cbReceiptTemplateType.SelectedValue);
            int index = bsTemplates.Find("Guid", template?.Guid);
            if (index == -1)
            {
                dgvTemplates.CurrentCell = null;
                return;
            }
            bsTemplates.Position = index;
            LoadTemplate();
        }

        /// <summary>Сохраняет текст шаблона из полей в его файл (имя файла - в Tag, его задаёт LoadTemplate).</summary>
        private void bshgEditTemplate_Click(object sender, EventArgs e)
        {
            TemplateReceipt template = device.Templates.FirstOrDefault(t => t.Type == (EReceiptTemplateType)cbReceiptTemplateType.SelectedValue);
            if (template == null || bshgEditTemplate.Tag == null)
                return;
            PreparingTemplate(template, bshgEditTemplate.Tag.ToString());
        }

        /// <summary>Пробная печать шаблона из полей (без записи в файл) на устройство с настройками формы.</summary>
        private void bshgTestTemplate_Click(object sender, EventArgs e)
        {
            TemplateReceipt template = new TemplateReceipt { Name = Lang.Шаблон, Guid = Guid.NewGuid().ToString(), Type = (EReceiptTemplateType)cbReceiptTemplateType.SelectedValue };
            PreparingTemplate(template, isPreparing: true);
            GetDevice(out Devices_v2 dev);
            var data = new Scripts.DataTemplate
            {
                opData = new OperationData(),
                User = string.IsNullOrWhiteSpace(tbUserName.Text) ? CurrentSettings_v2.ActiveUser.PrintName : tbUserName.Text,
                UserUCode = string.IsNullOrWhiteSpace(tbUniqueCode.Text) ? CurrentSettings_v2.ActiveUser.UniqueCode : tbUniqueCode.Text
            };
            data.opData.Object = new Object_v3();
            data.opData.Organization = new Organization_v3();
            if (!PrinterService.PrintServiceDoc(DeviceMapper_v3.ToV3(dev) as PrinterDevice, data, template))
                AppLogs.MessageLog(data.Response, ELogStatus.Error, true);
        }

        /// <summary>Что даёт номер терминала оплаты у фискального регистратора.</summary>
        private void bsaHelpSerialNumberPos_Click(object sender, EventArgs e)
        {
            MessageExtra.Show(this, Text, lblTerminalID.Text,
                "Позволяет сопоставить ФР с банковским терминалом. Укажите серийный номер настроенного терминала для связи.", "");
        }

        /// <summary>Справка по шаблону: подстановки, которые можно вписать в строки шаблона (их же даёт меню строк).</summary>
        private void bshgHelp_Click(object sender, EventArgs e)
        {
            var macros = Scripts.GetMacros().Select(m => m.Item2 + (string.IsNullOrWhiteSpace(m.Item3) ? "" : " - " + m.Item3));
            MessageExtra.Show(this, Text, Lang.Шаблон, string.Join(Environment.NewLine, macros), "");
        }

        /// <summary>Когда список шаблонов показан, в нём выбран шаблон устройства для выбранного типа чека.</summary>
        private void dgvTemplates_VisibleChanged(object sender, EventArgs e)
        {
            if (dgvTemplates.Visible && bsTemplates.Count > 0 && cbReceiptTemplateType.SelectedValue != null)
                cbReceiptTemplateType_SelectionChangeCommitted(sender, e);
        }

        /// <summary>Enter в списке шаблонов открывает выбранный шаблон, как щелчок по строке.</summary>
        private void dgvTemplates_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || bsTemplates.Current == null)
                return;
            e.Handled = true;
            LoadTemplate();
        }
    }
}
