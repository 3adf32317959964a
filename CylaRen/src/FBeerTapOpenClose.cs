using LormeVan.BusinesLogic;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CylaRen
{
    /// <summary>
    /// Марка кеги для крана: марка (сканер или ввод), товар и срок годности записываются в кран и в марку.
    /// </summary>
    public class FBeerTapOpenClose : Form
    {
        private readonly BeerTap tap;
        private readonly ItemMark item;

        private readonly TextBox tbMark = new TextBox();
        private readonly ComboBox cbGood = new ComboBox();
        private readonly DateTimePicker dtpExpiration = new DateTimePicker();

        public FBeerTapOpenClose(BeerTap tap, ItemMark item)
        {
            this.tap = tap;
            this.item = item;

            Text = "Марка кеги";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 150);

            Controls.Add(new Label { Text = "Марка", AutoSize = true, Location = new Point(8, 11) });
            tbMark.Name = "tbMark";
            tbMark.SetBounds(110, 8, 300, 21);
            tbMark.Text = tap.Mark;

            Controls.Add(new Label { Text = "Товар", AutoSize = true, Location = new Point(8, 41) });
            cbGood.Name = "cbGood";
            cbGood.DropDownStyle = ComboBoxStyle.DropDownList;
            cbGood.SetBounds(110, 38, 300, 21);
            cbGood.DisplayMember = nameof(Good_v3.DisplayName);
            cbGood.ValueMember = nameof(Good_v3.ID);
            cbGood.DataSource = TeltaRexData.Goods.ToList();
            if (tap.GoodID != 0) cbGood.SelectedValue = tap.GoodID;

            Controls.Add(new Label { Text = "Годен до", AutoSize = true, Location = new Point(8, 71) });
            dtpExpiration.Name = "dtpExpiration";
            dtpExpiration.Format = DateTimePickerFormat.Short;
            dtpExpiration.SetBounds(110, 68, 150, 21);
            dtpExpiration.Value = tap.ExpirationDate > DateTimePicker.MinimumDateTime ? tap.ExpirationDate : DateTime.Today;

            var btnOk = new Button { Text = "ОК", Location = new Point(254, 112), Size = new Size(75, 27) };
            btnOk.Click += btnOk_Click;
            var btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(335, 112), Size = new Size(75, 27) };

            Controls.AddRange(new Control[] { tbMark, cbGood, dtpExpiration, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbMark.Text) || !(cbGood.SelectedValue is int goodID))
            {
                AppLogs.MessageLog("Укажите марку кеги и товар.", ELogStatus.Warning, true);
                return;
            }

            tap.Mark = tbMark.Text.Trim();
            tap.GoodID = goodID;
            tap.ExpirationDate = dtpExpiration.Value.Date;
            item.Value = tap.Mark;
            item.GoodID = goodID;
            DialogResult = DialogResult.OK;
        }
    }
}
