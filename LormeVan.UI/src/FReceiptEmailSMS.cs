using System;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Адрес покупателя для электронного чека: телефон или email контрагента на выбор либо введённый вручную.
    /// OK возвращает адрес в ClientAddress.
    /// </summary>
    public class FReceiptEmailSMS : Form
    {
        private readonly ComboBox cbAddress = new ComboBox { Dock = DockStyle.Top };

        public string PartnerPhone { get; set; } = string.Empty;
        public string PartnerEmail { get; set; } = string.Empty;
        /// <summary>
        /// Телефон или email покупателя
        /// </summary>
        public string ClientAddress { get; private set; } = string.Empty;

        public FReceiptEmailSMS(bool isFront)
        {
            Text = "Телефон или email покупателя";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 80);

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) =>
            {
                ClientAddress = cbAddress.Text.Trim();
                DialogResult = DialogResult.OK;
            };
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(cbAddress);
            Controls.Add(flpButtons);

            Load += (s, e) =>
            {
                foreach (string address in new[] { PartnerPhone, PartnerEmail })
                {
                    if (!string.IsNullOrWhiteSpace(address)) cbAddress.Items.Add(address);
                }
                if (cbAddress.Items.Count > 0) cbAddress.SelectedIndex = 0;
            };
        }
    }
}
