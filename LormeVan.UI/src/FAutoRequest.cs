using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Автозаказ: минимальные остатки товаров по объекту (GoodsQuantityControl), по которым заказ поставщику и
    /// перемещение заполняются товарами ниже минимума (FOperations, "Заполнить товарами с минимальным остатком")
    /// </summary>
    public class FAutoRequest : Form
    {
        private readonly ComboBox cbObject = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 250, Name = "cbObject" };
        private readonly DataGridView dgvGoods = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoGenerateColumns = false, Name = "dgvGoods"
        };
        private readonly BindingSource bsGoods = new BindingSource();
        private readonly HashSet<MinQuantity> changed = new HashSet<MinQuantity>();

        public FAutoRequest()
        {
            Text = "Автозаказ";
            StartPosition = FormStartPosition.CenterParent;
            Width = 800;
            Height = 500;
            dgvGoods.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(MinQuantity.Code), HeaderText = "Код", ReadOnly = true, Width = 80 });
            dgvGoods.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(MinQuantity.DisplayName), HeaderText = "Товар", ReadOnly = true, Width = 300 });
            dgvGoods.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(MinQuantity.CurrentQuantity), HeaderText = "Остаток", ReadOnly = true, Width = 100 });
            dgvGoods.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(MinQuantity.Quantity), HeaderText = "Минимум", Width = 100 });
            dgvGoods.DataSource = bsGoods;
            dgvGoods.CellValueChanged += (s, e) =>
            {
                // Only the minimum is editable; it is taken from the cell, which Mono's grid does not write back to the row
                if (e.RowIndex < 0 || !(dgvGoods.Rows[e.RowIndex].DataBoundItem is MinQuantity minQuantity))
                    return;
                minQuantity.Quantity = Convert.ToDecimal(dgvGoods[e.ColumnIndex, e.RowIndex].Value);
                changed.Add(minQuantity);
            };

            var flpTop = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            var btnSave = new Button { Text = "Сохранить", AutoSize = true };
            btnSave.Click += (s, e) => Save();
            flpTop.Controls.AddRange(new Control[] { new Label { Text = "Объект", AutoSize = true }, cbObject, btnSave });
            Controls.Add(dgvGoods);
            Controls.Add(flpTop);

            cbObject.SelectedIndexChanged += (s, e) => RefreshList();
            Load += (s, e) =>
            {
                Object_v3.GetObjects();
                cbObject.DisplayMember = nameof(Object_v3.DisplayName);
                cbObject.DataSource = TeltaRexData.Objects.ToList();
            };
        }

        private void RefreshList()
        {
            changed.Clear();
            if (!(cbObject.SelectedItem is Object_v3 obj) || !MinQuantity.GetAllMinQuantities(out List<MinQuantity> quantities, obj.ID))
            {
                bsGoods.DataSource = new List<MinQuantity>();
                return;
            }
            bsGoods.DataSource = quantities;
        }

        /// <summary>Записывает изменённые минимумы (0 - товар без минимума)</summary>
        private void Save()
        {
            dgvGoods.EndEdit();
            foreach (MinQuantity minQuantity in changed.ToList())
            {
                if (minQuantity.AddUpdate())
                    changed.Remove(minQuantity);
            }
        }
    }
}
