using System;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.BarcodeInput_v2;
using LormeVan.UI.Dictionaries.FormsEdit;

namespace LormeVan.UI
{
    /// <summary>
    /// Управление пивными кранами: список кранов (оборудование TeltaRexData.BeerTaps), добавление и правка крана
    /// в его редакторе (FBeerTapEdit). На кассе список ограничен объектом кассы.
    /// </summary>
    public class FBeerTapControl : Form
    {
        private readonly Object_v3 objectData;
        private readonly DataGridView dgvTaps = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, Name = "dgvTaps"
        };
        private readonly BindingSource bsTaps = new BindingSource();

        public FBeerTapControl(bool isFront, Object_v3 objectData)
        {
            this.objectData = objectData;
            Text = "Пивные краны";
            StartPosition = FormStartPosition.CenterParent;
            Width = 800;
            Height = 500;

            dgvTaps.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(BeerTap.DisplayName), HeaderText = "Кран", Width = 200 });
            dgvTaps.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(BeerTap.GoodName), HeaderText = "Товар", Width = 250 });
            dgvTaps.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(BeerTap.Mark), HeaderText = "Марка", Width = 200 });
            dgvTaps.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(BeerTap.TotalQuantity), HeaderText = "Остаток", Width = 80 });
            dgvTaps.DataSource = bsTaps;
            dgvTaps.CellDoubleClick += (s, e) => Edit(bsTaps.Current as BeerTap);

            var tsMain = new ToolStrip();
            // A new tap goes into the root group "Краны" (BeerTapsGroups 1), where the taps catalogue lists it.
            tsMain.Items.Add("Добавить", null, (s, e) => Edit(new BeerTap { ObjectID = objectData?.ID ?? 0, GroupID = 1 }));
            tsMain.Items.Add("Изменить", null, (s, e) => Edit(bsTaps.Current as BeerTap));
            Controls.Add(dgvTaps);
            Controls.Add(tsMain);

            Load += (s, e) =>
            {
                Object_v3.GetObjects();
                BeerTap.GetAll();
                RefreshList();
            };
        }

        /// <summary>
        /// Краны справочника (на кассе - краны её объекта)
        /// </summary>
        private void RefreshList()
        {
            bsTaps.DataSource = TeltaRexData.BeerTaps.Where(t => objectData == null || t.ObjectID == objectData.ID).ToList();
        }

        /// <summary>
        /// Редактор крана; после сохранения список перечитывается
        /// </summary>
        private void Edit(BeerTap beerTap)
        {
            if (beerTap == null)
                return;
            using (var frm = new FBeerTapEdit(beerTap))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            RefreshList();
        }

        public IDisposable EnterDeliveryScope() => BarcodeInput_v2.EnterDeliveryScope(this);
    }
}
