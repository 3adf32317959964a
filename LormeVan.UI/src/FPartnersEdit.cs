using System;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Карточка контрагента: код, наименование, реквизиты и контакты. OK записывает контрагента в базу:
    /// Partner_v2 из справочника (TypeChange 1/3 - AddPartner, 2 - UpdatePartner),
    /// Partner_v3 (новая запись - Add, иначе Update).
    /// </summary>
    public class FPartnersEdit : Form
    {
        private readonly Partner_v2 partnerV2;
        private readonly Partner_v3 partnerV3;
        private readonly TableLayoutPanel tlpMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8), AutoScroll = true };
        /// <summary>
        /// Тип изменения (1 - создание, 2 - редакция, 3 - копирование)
        /// </summary>
        public int TypeChange = 0;

        public FPartnersEdit(Partner_v2 partner) : this((object)partner)
        {
            partnerV2 = partner;
        }

        public FPartnersEdit(Partner_v3 partner, TypesChanges typeChange) : this((object)partner)
        {
            partnerV3 = partner;
            TypeChange = (int)typeChange;
        }

        private FPartnersEdit(object partner)
        {
            Text = "Контрагент";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 400);

            foreach (var (caption, property) in new[] { ("Код", "Code"), ("Наименование", "DisplayName"), ("Наименование для печати", "PrintName"),
                ("Адрес", "Address"), ("ИНН", "IdentityNumber"), ("КПП", "TaxNumber"),
                ("Телефон", "Phone"), ("Email", "Email"), ("Банк", "BankName"),
                ("Расчётный счёт", "BankAccount"), ("Примечание", "Note") })
            {
                TextBox textBox = new TextBox { Dock = DockStyle.Fill };
                textBox.DataBindings.Add("Text", partner, property, false, DataSourceUpdateMode.OnPropertyChanged);
                tlpMain.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
                tlpMain.Controls.Add(textBox);
            }

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += BtnOK_Click;
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(tlpMain);
            Controls.Add(flpButtons);

            Load += (s, e) =>
            {
                if (partnerV2 != null && TypeChange != 2 && string.IsNullOrWhiteSpace(partnerV2.Code)) partnerV2.Code = partnerV2.GetMaxCode();
                if (partnerV3 != null && partnerV3.ID == 0 && string.IsNullOrWhiteSpace(partnerV3.Code)) partnerV3.Code = partnerV3.GetMaxCode();
                foreach (Control control in tlpMain.Controls)
                {
                    foreach (Binding binding in control.DataBindings) binding.ReadValue();
                }
            };
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            bool isSaved;
            if (partnerV2 != null)
            {
                isSaved = (TypeChange == 2 ? partnerV2.UpdatePartner() : partnerV2.AddPartner()) != null;
            }
            else
            {
                isSaved = partnerV3.ID > 0 ? partnerV3.Update() : partnerV3.Add();
            }
            if (!isSaved)
            {
                AppLogs.MessageLog("Сохранение контрагента завершилось не успешно. Возможна проблема с доступом к базе данных.", ELogStatus.Warning, true);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
