using System;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace ReportEditor
{
    /// <summary>
    /// Строка списка значений фильтра (ComboFilter): подпись и значение. OK записывает их в строку, отмена оставляет как было
    /// </summary>
    public class fAddComboFilter : Form
    {
        readonly ComboFilter comboFilter;
        readonly TextBox tbName = new TextBox { Dock = DockStyle.Fill };
        readonly TextBox tbValue = new TextBox { Dock = DockStyle.Fill };

        public fAddComboFilter(ComboFilter comboFilter)
        {
            this.comboFilter = comboFilter;
            Text = "Значение списка";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(360, 100);

            var tlp = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6) };
            tlp.Controls.Add(new Label { Text = "Наименование", AutoSize = true, Anchor = AnchorStyles.Left });
            tlp.Controls.Add(tbName);
            tlp.Controls.Add(new Label { Text = "Значение", AutoSize = true, Anchor = AnchorStyles.Left });
            tlp.Controls.Add(tbValue);

            var btnOK = new Button { Text = "OK" };
            var btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            var flp = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            flp.Controls.Add(btnCancel);
            flp.Controls.Add(btnOK);
            Controls.Add(tlp);
            Controls.Add(flp);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            tbName.Text = comboFilter.Name;
            tbValue.Text = comboFilter.Value;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            comboFilter.Name = tbName.Text;
            comboFilter.Value = tbValue.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
