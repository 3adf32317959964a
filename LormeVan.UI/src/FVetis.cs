using System;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using TaldaVio;
using TaldaVio.Models;
using TaldaVio.VetisAPI;

namespace LormeVan.UI
{
    /// <summary>
    /// ВетИС (Меркурий): входящие ветеринарные документы активного устройства ВЕТИС (Оборудование, FVetisEdit) за период
    /// и погашение выбранного, через VetisCommon (часть 005); его ошибки VetisCommon показывает сам
    /// </summary>
    public class FVetis : FModuleWindow
    {
        private readonly Devices_v2 device;
        private readonly VetisCommon vetis;
        private readonly DateTimePicker dtpStart = new DateTimePicker { Width = 110, Format = DateTimePickerFormat.Short, Name = "dtpStart" };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Width = 110, Format = DateTimePickerFormat.Short, Name = "dtpEnd" };
        private readonly Button btnRefresh = new Button { Text = "Обновить", AutoSize = true, Name = "btnRefresh" };
        private readonly Button btnApply = new Button { Text = "Погасить", AutoSize = true, Name = "btnApply" };
        private readonly DataGridView dgvDocuments = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, Name = "dgvDocuments"
        };

        public FVetis() : base("ВетИС")
        {
            device = Devices_v2.AllDevices.FirstOrDefault(d => d.Status && d.GroupID == EDeviceType.VETIS);
            if (device != null)
                vetis = new VetisCommon(device);
            dtpStart.Value = DateTime.Today.AddDays(-30);
            foreach (var (name, header, width) in new[] { ("Date", "Дата", 90), ("Consignor", "Поставщик", 200), ("Product", "Продукция", 250),
                ("Volume", "Объём", 80), ("Unit", "Ед.", 50), ("Waybill", "ТТН", 100), ("Uuid", "UUID", 250) })
                dgvDocuments.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = header, Width = width });

            var flpTools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            flpTools.Controls.AddRange(new Control[] { new Label { Text = "Дата выпуска с", AutoSize = true }, dtpStart,
                new Label { Text = "по", AutoSize = true }, dtpEnd, btnRefresh, btnApply });
            Controls.Add(dgvDocuments);
            Controls.Add(flpTools);
            btnRefresh.Click += (s, e) => RefreshList();
            btnApply.Click += (s, e) => ApplySelected();
            Load += (s, e) =>
            {
                if (device == null)
                {
                    btnRefresh.Enabled = btnApply.Enabled = false;
                    AppLogs.MessageLog("Не найдено активное устройство ВЕТИС: добавьте его в справочнике оборудования", ELogStatus.Warning);
                    return;
                }
                RefreshList();
            };
        }

        /// <summary>Входящие подтверждённые документы за период</summary>
        private void RefreshList()
        {
            dgvDocuments.Rows.Clear();
            VetDocumentList documents = null;
            OffWindowContext(() => vetis.GetDocuments(out documents, dtpStart.Value, dtpEnd.Value));
            foreach (var document in documents.vetDocument ?? new VetDocument[0])
            {
                var consignment = document.Item as CertifiedConsignment;
                int index = dgvDocuments.Rows.Add(document.issueDate.ToShortDateString(), consignment?.consignor?.businessEntity?.name,
                    consignment?.batch?.productItem?.name, consignment?.batch?.volume, consignment?.batch?.unit?.name,
                    document.referencedDocument?.FirstOrDefault()?.issueNumber, document.uuid);
                dgvDocuments.Rows[index].Tag = document;
            }
        }

        /// <summary>Погашение выбранного документа (приёмка всей партии)</summary>
        private void ApplySelected()
        {
            if (!(dgvDocuments.CurrentRow?.Tag is VetDocument document))
                return;
            bool applied = false;
            OffWindowContext(() => applied = vetis.ApplyDocument(new DocumentCommon { VetDocument = document }));
            if (applied)
                RefreshList();
        }

        /// <summary>
        /// A call to the VETIS services, made without the window's SynchronizationContext: under Mono the WCF client's
        /// HttpWebRequest goes on through awaits that post to that context, which the window's thread, waiting in the call,
        /// never runs; such a call ended in WCF's one-minute timeout ("The operation has timed out").
        /// </summary>
        private static void OffWindowContext(Action call)
        {
            var context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                call();
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
