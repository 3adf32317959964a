using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EDO_Platforma
{
    /// <summary>
    /// Проверка марок входящего документа: сканированная марка отмечается в списке (Check, NumStr, GoodName,
    /// GoodExcise). OK закрывает окно; Reject - все марки документа считаны, подписание разрешено
    /// </summary>
    public class fCheckMarks : Form
    {
        private readonly BindingSource bsMarks;
        private readonly TextBox tbScan = new TextBox { Dock = DockStyle.Top };
        private readonly Label lblCount = new Label { Dock = DockStyle.Bottom, Height = 22 };

        public bool Reject { get; private set; }

        public fCheckMarks(BindingSource bsMarks)
        {
            this.bsMarks = bsMarks;
            Text = "Проверка марок";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(720, 420);

            var dgvMarks = new DataGridView { Dock = DockStyle.Fill, DataSource = bsMarks, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            var btnOK = new Button { Text = "OK", Dock = DockStyle.Right };
            var pBottom = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            btnOK.Click += (s, e) => DialogResult = DialogResult.OK;
            pBottom.Controls.Add(btnOK);
            Controls.Add(dgvMarks);
            Controls.Add(new Label { Text = "Отсканируйте марку и нажмите Enter", Dock = DockStyle.Top, Height = 20 });
            Controls.Add(tbScan);
            Controls.Add(lblCount);
            Controls.Add(pBottom);
            tbScan.KeyDown += tbScan_KeyDown;
            ShowCount();
        }

        private void tbScan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            string mark = tbScan.Text.Trim();
            tbScan.Clear();
            DataRowView row = bsMarks.Cast<DataRowView>().FirstOrDefault(r => r["GoodExcise"].ToString() == mark);
            if (row == null)
            {
                MessageBox.Show("Марка не найдена в документе: " + mark, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            row["Check"] = true;
            bsMarks.EndEdit();
            ShowCount();
        }

        private void ShowCount()
        {
            int count = bsMarks.Cast<DataRowView>().Count(r => Convert.ToBoolean(r["Check"]));
            lblCount.Text = $"Считано марок: {count} из {bsMarks.Count}";
            Reject = count == bsMarks.Count;
        }
    }
}
