using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Быстрое создание товаров в группе: штрихкод, наименование и продажная цена построчно
    /// (строки заполнены ненайденными штрихкодами, если они переданы). OK добавляет в базу строки с наименованием.
    /// </summary>
    public class FFastCreateGoods : Form
    {
        private readonly int groupID;
        private readonly DataTable dtGoods = new DataTable();

        public FFastCreateGoods(BindingSource bsGoodsBarcodes, int groupID) : this(groupID, new List<string>())
        {
        }

        public FFastCreateGoods(int groupID, List<string> barcodes)
        {
            this.groupID = groupID;
            dtGoods.Columns.Add("Barcode", typeof(string));
            dtGoods.Columns.Add("DisplayName", typeof(string));
            dtGoods.Columns.Add("PriceOut", typeof(decimal));
            foreach (string barcode in barcodes)
            {
                dtGoods.Rows.Add(barcode, string.Empty, decimal.Zero);
            }

            Text = "Быстрое создание товаров";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 320);

            DataGridView dgvGoods = new DataGridView { Dock = DockStyle.Fill, DataSource = dtGoods, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) =>
            {
                dgvGoods.EndEdit();
                if (Save()) DialogResult = DialogResult.OK;
            };
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            CancelButton = btnCancel;
            Controls.Add(dgvGoods);
            Controls.Add(flpButtons);
        }

        private bool Save()
        {
            foreach (DataRow row in dtGoods.Select())
            {
                if (string.IsNullOrWhiteSpace(row["DisplayName"].ToString())) continue;
                Good_v3 good = new Good_v3
                {
                    GroupID = groupID,
                    Barcode = row["Barcode"].ToString(),
                    DisplayName = row["DisplayName"].ToString(),
                    PrintName = row["DisplayName"].ToString(),
                    PriceOut = row["PriceOut"] == DBNull.Value ? 0 : (decimal)row["PriceOut"]
                };
                if (!good.Add())
                {
                    AppLogs.MessageLog("Создание товара [" + good.DisplayName + "] завершилось не успешно.", ELogStatus.Warning, true);
                    return false;
                }
                row.Delete();
            }
            return true;
        }
    }
}
