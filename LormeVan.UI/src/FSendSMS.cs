using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// СМС сообщение контрагентам справочника: текст отправляется на телефон (Phone) каждого контрагента в списке
    /// (с учётом поиска) через СМС сервис из настроек (TeltaRex.AuthClientMethods).
    /// </summary>
    public class FSendSMS : Form
    {
        private readonly BindingSource bsPartners;
        private readonly TextBox tbMessage = new TextBox { Dock = DockStyle.Fill, Multiline = true, MaxLength = 1000 };

        public FSendSMS(BindingSource bsPartners)
        {
            this.bsPartners = bsPartners;
            Text = "Отправить SMS";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 200);

            Button btnSend = new Button { Text = "Отправить", AutoSize = true };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnSend.Click += (s, e) => Send();
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnSend);
            CancelButton = btnCancel;
            Controls.Add(tbMessage);
            Controls.Add(flpButtons);
        }

        private void Send()
        {
            if (string.IsNullOrWhiteSpace(tbMessage.Text))
            {
                AppLogs.MessageLog("Не указан текст сообщения", ELogStatus.Warning, true);
                return;
            }

            TeltaRex.AuthClientMethods authClient = new TeltaRex.AuthClientMethods();
            foreach (DataRowView partner in bsPartners)
            {
                string phone = partner.Row.Table.Columns.Contains("Phone") ? partner["Phone"].ToString() : string.Empty;
                if (string.IsNullOrWhiteSpace(phone)) continue;
                // SendSMS сам сообщает об отказе сервиса; дальше не отправляем.
                if (!authClient.SendSMS(phone, tbMessage.Text)) return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
