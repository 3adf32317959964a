// Registration data of an organisation at the Platforma operator and its dialog, written from fEDOConnectorMain and PlatformaMethods.
using System.ComponentModel;
using System.Windows.Forms;

namespace CylaRen.Models.OrgRegistration
{
    public class OrgCert
    {
        [DisplayName("ИНН")] public string Inn { get; set; }
        [DisplayName("КПП")] public string Kpp { get; set; }
        [DisplayName("Наименование")] public string Name { get; set; }
        [DisplayName("Адрес")] public string Address { get; set; }
        [DisplayName("Email")] public string Email { get; set; }
        [DisplayName("Телефон")] public string Phone { get; set; }
        [Browsable(false)] public string Certificate { get; set; }
    }
}

namespace CylaRen
{
    /// <summary>Регистрация организации у оператора: правка данных организации перед отправкой.</summary>
    public class fRegOrganization : Form
    {
        public fRegOrganization(Models.OrgRegistration.OrgCert orgCert)
        {
            Text = "Регистрация организации";
            StartPosition = FormStartPosition.CenterParent;
            Width = 520;
            Height = 380;
            var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = orgCert, ToolbarVisible = false, HelpVisible = false };
            var btnOK = new Button { Text = "Зарегистрировать", Dock = DockStyle.Bottom, Height = 36 };
            btnOK.Click += (s, e) =>
            {
                if (string.IsNullOrWhiteSpace(orgCert.Inn) || string.IsNullOrWhiteSpace(orgCert.Name))
                    MessageBox.Show(this, "Заполните ИНН и наименование организации.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    DialogResult = DialogResult.OK;
            };
            Controls.Add(grid);
            Controls.Add(btnOK);
        }
    }
}
