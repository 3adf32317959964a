using System;
using System.Collections;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// Выбор товара ЕГАИС или справки А/Б из списка (FReturnShipper, когда подходит больше одной)
    /// </summary>
    public class FSelectFormsAB : ThemeForm
    {
        public EgaisGood selectPositionEg;
        public FormsAB selectPosition;
        private readonly DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        public FSelectFormsAB(TeltaRexBindingList<EgaisGood> goods) : this((IList)goods, "Выберите товар ЕГАИС") { }

        public FSelectFormsAB(TeltaRexBindingList<FormsAB> forms) : this((IList)forms, "Выберите справку Б") { }

        private FSelectFormsAB(IList list, string title)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(900, 400);
            var ok = new Button { Text = "Выбрать", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(dgv);
            Controls.Add(ok);
            AcceptButton = ok;
            dgv.DataSource = new BindingSource { DataSource = list };
            dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { DialogResult = DialogResult.OK; } };
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                var item = dgv.CurrentRow?.DataBoundItem;
                selectPositionEg = item as EgaisGood;
                selectPosition = item as FormsAB;
                if (item == null) e.Cancel = true;
            };
        }
    }
}
