/*
 * Shows the devices and services held in Devices_v2.AllDevices, filtered by group, in a grid, and
 * lets the user add, edit, remove or enable/disable them, or, in selection mode, pick one and
 * close with OK. A checked radio button's Tag selects the group: rb_CheckedChanged filters
 * AllDevices into bsDevices and copies the Tag to khgDevices.Tag, where AddEditDevice later reads
 * the group for new devices. Edits go to a separate editor form for each device group. Each
 * confirmed change calls Devices_v2.Save, and closing the form reloads the device data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.Resources;
using LormeVan.UI;
using Ookii.Dialogs.WinForms;

namespace LormeVan.UI
{
    public partial class FDictionaryDevices : Form
    {
        /// <summary>
        /// Assigned when a row is picked through the Select column; the caller reads it after the
        /// dialog returns OK.
        /// </summary>
        public Devices_v2 selectedDevice;
        /// <summary>
        /// Every filter replaces its DataSource with a fresh List, so Add or RemoveCurrent here
        /// change only that list and never AllDevices itself.
        /// </summary>
        BindingSource bsDevices = new BindingSource();
        public FDictionaryDevices()
        {
            // Must run before the first filter, which reads AllDevices.
            Devices_v2.Load();
            InitializeComponent();
            // The designer sets rbFiscalPrint.Checked before it attaches CheckedChanged, so no
            // event fired for it and the list has to be filled here.
            rb_CheckedChanged(rbFiscalPrint, null);
            // Only the designer columns appear, bound through DataPropertyName to Priority, Name
            // and Status.
            dgvDevices.AutoGenerateColumns = false;
            dgvDevices.DataSource = bsDevices;

            // The designer leaves the services page selected (index 1), so the devices page is
            // brought forward here.
            knTypes.SelectedPage = kpDevices;
        }
        /// <summary>
        /// Selection mode: lists only devices of deviceType, hides the editing controls and shows
        /// the Select column in their place.
        /// </summary>
        public FDictionaryDevices(EDeviceType deviceType)
        {
            Devices_v2.Load();
            InitializeComponent();

            // The filter is applied directly here and the radio buttons play no part, so no group
            // Tag is stored in khgDevices.Tag.
            bsDevices.DataSource = Devices_v2.AllDevices.Where(d => d.GroupID == deviceType).ToList();

            dgvDevices.AutoGenerateColumns = false;
            dgvDevices.DataSource = bsDevices;

            flpGroups.Visible = false;
            bshgAdd.Visible = false;
            colEdit.Visible = false;
            colRemove.Visible = false;
            colEnabled.Visible = false;
            colSelect.Visible = true;
            khgDevices.ValuesPrimary.Heading = "Выберите устройство или сервис";

            // The list stays on the given type: a page change must not refill it with a group
            knTypes.Selected -= knTypes_Selected;
            knTypes.SelectedPage = kpDevices;
        }

        private void FDictionaryDevices_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// CheckedChanged fires on both the button being unchecked and the one being checked; the
        /// early return means only the newly checked button filters. Example: rbScale has Tag "2",
        /// so the list keeps the devices whose GroupID casts to 2.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;

            if (!rb.Checked)
                return;
            bsDevices.DataSource = Devices_v2.AllDevices.Where(d => (int)d.GroupID == Convert.ToInt32(rb.Tag)).ToList();
            khgDevices.Tag = rb.Tag;
        }

        private void dgvDevices_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == colEdit.Index) // Редактировать устройство
                AddEditDevice();
            else if (e.ColumnIndex == colRemove.Index) // Удалить устройство
                RemoveDevice();
            else if (e.ColumnIndex == colEnabled.Index) // Изменить активность устройства
            {
                // A RowIndex of -1 means the header cell was clicked.
                if (e.RowIndex == -1)
                    return;
                Devices_v2 device = bsDevices.Current as Devices_v2;
                if (device == null)
                    return;
                if (MessageBox.Show("Вы действительно хотите изменить состояния устройства?", "Изменить состояние?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                // The old and new states are logged before the flip, so the message shows both.
                AppLogs.Info("{0}. Изменено состояние устройства с {1} на {2}.", device.Name, device.Status, !device.Status);
                device.Status = !device.Status;
                Devices_v2.Save();
            }
            else if (e.ColumnIndex == colSelect.Index) // Выбор устройства
            {
                // The selected object stays assigned even when the UTM check below fails and the
                // dialog stays open.
                selectedDevice = bsDevices.Current as Devices_v2;
                if(selectedDevice.GroupID == EDeviceType.Utm)
                {
                    if (!selectedDevice.IPPort.Contains("http://"))
                        selectedDevice.IPPort = "http://" + selectedDevice.IPPort;
                    // An empty or whitespace hash counts as an unreachable UTM. The warning is
                    // shown, and the return leaves DialogResult unset so the form stays open.
                    if(string.IsNullOrWhiteSpace(UTM.GetHash(selectedDevice.IPPort)))
                    {
                        AppLogs.MessageLog("Выбранный УТМ [" + selectedDevice.Name + "] недоступен.\n\nВозможные причины:\n1. УТМ недоступен по указанному адресу\n2. Проблемы с ключом \n3. Проблемы с сертификатом", ELogStatus.Error, false);
                        TaskDialog dialog = new TaskDialog
                        {
                            MainIcon = TaskDialogIcon.Warning,
                            ButtonStyle = TaskDialogButtonStyle.Standard,
                            WindowTitle = Lang.Внимание,
                            MainInstruction = "Выбранный УТМ [" + selectedDevice.Name + "] недоступен.",
                            Content = "",
                            Footer = "",
                            AllowDialogCancellation = true,
                            ExpandedByDefault = false,
                            ExpandedControlText = "Возможные причины",
                            ExpandFooterArea = true,
                            ExpandedInformation = "1. УТМ недоступен по указанному адресу.\n2. Проблемы с ключом. \n3. Проблемы с сертификатом."
                        };
                        dialog.Buttons.Add(new TaskDialogButton(ButtonType.Ok));
                        dialog.ShowDialog(this);
                        return;
                    }
                }
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// With isAdd, a new device takes its group from khgDevices.Tag, which is the last checked
        /// button or the designer default "1". Otherwise the current grid row is edited. If an
        /// editor returns anything but OK, the method returns and nothing is saved.
        /// </summary>
        private void AddEditDevice(bool isAdd = false)
        {
            Devices_v2 device;

            if (isAdd)
            {
                device = new Devices_v2
                {
                    GroupID = (EDeviceType)Convert.ToInt32(khgDevices.Tag)
                };
            }
            else
            {
                device = bsDevices.Current as Devices_v2;
                if (device == null)
                    return;
            }

            switch (device.GroupID) // Открытие нужной формы редактирования устройства/сервиса
            {
                case EDeviceType.FiscalPrinter:
                case EDeviceType.NotFiscalPrinter:
                case EDeviceType.LinkedDevice:
                    using (var f = new FDevicesEdit_v3(device))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                case EDeviceType.Scale:
                    // The scale editor also writes its row of the legacy device table
                    // (Devices.GetDevices): the row with this GUID, or a new one.
                    var bsLegacy = new BindingSource { DataSource = Devices.GetDevices, Sort = "GUID" };
                    // Find returns -1 when the legacy table has no row with this GUID, which
                    // selects Create mode below; otherwise the editor runs in Update mode on that
                    // row.
                    int legacyRow = bsLegacy.Find("GUID", device.GUID);
                    bsLegacy.Position = legacyRow;
                    device.bsDevices = bsLegacy;
                    using (var f = new FScalesEdit_v2(device, legacyRow < 0 ? TypesChanges.Create : TypesChanges.Update))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                case EDeviceType.Pos:
                    using (var f = new FPOSEdit(device))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                case EDeviceType.Utm:
                    using (var f = new FUTMEdit(device))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                case EDeviceType.DisplayClient:
                    using (var f = new FDisplayClientEdit(device))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                case EDeviceType.EDO:
                    using (var f = new FEDOEdit(device))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                case EDeviceType.Controller:
                    using (var f = new FControllerEdit(device))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                case EDeviceType.VETIS:
                    using (var f = new FVetisEdit(device))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                case EDeviceType.LocalChz:
                    using (var f = new FLocalChzEdit(device))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                case EDeviceType.DMDK:
                    using (var f = new FDMDKEdit(device))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                case EDeviceType.TSPIOT:
                    using (var f = new FTspiotEdit(device))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    break;
                // Camera and any unlisted group have no editor, so they leave without saving.
                case EDeviceType.Camera:
                    return;
                default:
                    return;
            }

            //Добавление/сохранение устройства
            if (isAdd)
            {
                // The new device has to go into both AllDevices and the filtered list, since they
                // are separate collections. Position then moves to the added row.
                Devices_v2.AllDevices.Add(device);
                bsDevices.Position = bsDevices.Add(device);
            }
            else
                AppLogs.Info(Lang.РедакцияУстройства, device.Name);
            // Saves the whole collection, not only this device.
            Devices_v2.Save();
        }

        /// <summary>
        /// After confirmation, removes the current row from both AllDevices and the grid's list,
        /// then saves.
        /// </summary>
        private void RemoveDevice()
        {
            if (MessageBox.Show(Lang.ВыДействительноХотитеУдалитьДанноеУстройство, Lang.Внимание,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            var device = bsDevices.Current as DeviceManager.Devices_v2;
            AppLogs.MessageLog(string.Format(Lang.УстройствоУдалено, device.Name), ELogStatus.Warning, false);
            DeviceManager.Devices_v2.AllDevices.Remove(device);
            bsDevices.RemoveCurrent();

            Devices_v2.Save();
        }

        private void bshgAdd_Click(object sender, EventArgs e)
        {
            AddEditDevice(true);
        }

        private void dgvDevices_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking the Select column selects the device and closes with OK at once, for
            // every group.
            if (e.ColumnIndex == colSelect.Index)
            {
                selectedDevice = bsDevices.Current as Devices_v2;
                DialogResult = DialogResult.OK;
            }
            else if (e.ColumnIndex == colEdit.Index || e.ColumnIndex == colRemove.Index)
                return;
            else AddEditDevice();
        }

        private void FDictionaryDevices_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reloads templates and devices from storage and replaces
            // MethodsFiscalPrint.ShiftStatus with an empty dictionary. This runs on every close,
            // whether the form was used for management or for selection.
            Devices_v2.GetTemplates();
            Devices_v2.Load();
            MethodsFiscalPrint.ShiftStatus = new Dictionary<string, DateTime>();
        }

        private void FDictionaryDevices_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so Escape reaches this handler even while the grid has
            // focus.
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// On a page switch, the first button of the page is checked and the list is refilled.
        /// </summary>
        private void knTypes_Selected(object sender, Krypton.Navigator.KryptonPageEventArgs e)
        {
            if (e.Item == kpDevices)
            {
                // If the button is already checked, setting Checked raises no CheckedChanged, so
                // the handler is called explicitly below. Example: going back to the devices page
                // while rbFiscalPrint is still checked.
                rbFiscalPrint.Checked = true;
                khgDevices.ValuesPrimary.Heading = Lang.Оборудование;
                rb_CheckedChanged(rbFiscalPrint, null);
            }
            else
            {
                rbUTM.Checked = true;
                khgDevices.ValuesPrimary.Heading = "Сервисы";
                rb_CheckedChanged(rbUTM, null);
            }
        }
    }
}
