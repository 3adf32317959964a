using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Карточка группы НДС: код, наименование и ставка. При создании OK добавляет группу в базу
    /// (AddVAT) и строку в таблицу справочника bsVats, при изменении меняет текущую строку (UpdateVAT).
    /// </summary>
    public class FVatsGroupsEdit : Form
    {
        private readonly BindingSource bsVats;
        private readonly TypesChanges typeChange;
        private readonly VATGood vat = new VATGood();
        private readonly TextBox tbCode = new TextBox();
        private readonly TextBox tbDisplayName = new TextBox();
        private readonly NumericUpDown nudVatValue = new NumericUpDown { DecimalPlaces = 2, Maximum = 100, Minimum = 0 };

        public FVatsGroupsEdit(BindingSource bsVats, TypesChanges typeChange)
        {
            this.bsVats = bsVats;
            this.typeChange = typeChange;
            Text = "Группа НДС";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 160);

            TableLayoutPanel tlpMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            AddRow(tlpMain, "Код", tbCode);
            AddRow(tlpMain, "Наименование", tbDisplayName);
            AddRow(tlpMain, "Ставка, %", nudVatValue);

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

            if (typeChange == TypesChanges.New)
            {
                tbCode.Text = vat.GetMaxCode();
            }
            else if (bsVats.Current is DataRowView row)
            {
                vat.ID = Convert.ToInt32(row["ID"]);
                tbCode.Text = row["Code"].ToString();
                tbDisplayName.Text = row["DisplayName"].ToString();
                nudVatValue.Value = Convert.ToDecimal(row["VatValue"]);
            }
        }

        private static void AddRow(TableLayoutPanel tlp, string caption, Control control)
        {
            control.Dock = DockStyle.Fill;
            tlp.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            tlp.Controls.Add(control);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            vat.Code = tbCode.Text;
            vat.DisplayName = tbDisplayName.Text;
            vat.VatValue = nudVatValue.Value;
            if (typeChange == TypesChanges.New ? !vat.AddVAT() : !vat.UpdateVAT())
            {
                return;
            }
            DataRowView row = typeChange == TypesChanges.New ? (DataRowView)bsVats.AddNew() : (DataRowView)bsVats.Current;
            row["ID"] = vat.ID;
            row["Code"] = vat.Code;
            row["DisplayName"] = vat.DisplayName;
            row["VatValue"] = vat.VatValue;
            row.EndEdit();
            DialogResult = DialogResult.OK;
        }
    }
}
