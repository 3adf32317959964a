using System;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Уведомления администратора (таблица Notifications): список, новое уведомление для объекта (0 - для всех)
    /// на срок с даты по дату, удаление выбранного
    /// </summary>
    public class FAdminNotifications : Form
    {
        private readonly DataGridView dgvNotifications = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, Name = "dgvNotifications"
        };
        private readonly TextBox tbMessage = new TextBox { Width = 300, Name = "tbMessage" };
        private readonly ComboBox cbObject = new ComboBox { Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Width = 110, Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Width = 110, Format = DateTimePickerFormat.Short };

        public FAdminNotifications()
        {
            Text = "Уведомления";
            Width = 800;
            Height = 500;
            dgvNotifications.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(Notification.ObjectName), HeaderText = "Объект", Width = 150 });
            dgvNotifications.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(Notification.Message), HeaderText = "Сообщение", Width = 350 });
            dgvNotifications.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(Notification.StartDate), HeaderText = "С", Width = 110 });
            dgvNotifications.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(Notification.EndDate), HeaderText = "По", Width = 110 });

            var flpNew = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            var btnAdd = new Button { Text = "Добавить", AutoSize = true };
            btnAdd.Click += (s, e) => AddNotification();
            var btnRemove = new Button { Text = "Удалить", AutoSize = true };
            btnRemove.Click += (s, e) => RemoveNotification();
            flpNew.Controls.AddRange(new Control[] { new Label { Text = "Сообщение", AutoSize = true }, tbMessage, cbObject, dtpStart, dtpEnd, btnAdd, btnRemove });
            Controls.Add(dgvNotifications);
            Controls.Add(flpNew);

            Load += (s, e) =>
            {
                cbObject.DisplayMember = nameof(Object_v3.DisplayName);
                cbObject.ValueMember = nameof(Object_v3.ID);
                cbObject.DataSource = new[] { new Object_v3 { ID = 0, DisplayName = "Все объекты" } }.Concat(TeltaRexData.Objects).ToList();
                dtpEnd.Value = DateTime.Today.AddDays(7);
                RefreshList();
            };
        }

        private void RefreshList() => dgvNotifications.DataSource = Notification.GetAll();

        private void AddNotification()
        {
            if (string.IsNullOrWhiteSpace(tbMessage.Text))
            {
                AppLogs.MessageLog("Введите текст уведомления", ELogStatus.Error, true);
                return;
            }
            var notification = new Notification
            {
                ObjectID = (int)(cbObject.SelectedValue ?? 0),
                Message = tbMessage.Text.Trim(),
                StartDate = dtpStart.Value.Date,
                EndDate = dtpEnd.Value.Date.AddDays(1).AddSeconds(-1),
            };
            if (!notification.Add())
                return;
            tbMessage.Clear();
            RefreshList();
        }

        private void RemoveNotification()
        {
            if (dgvNotifications.CurrentRow?.DataBoundItem is Notification notification && notification.Remove())
                RefreshList();
        }
    }
}
