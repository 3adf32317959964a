/*
 * Shows the excise marks of one item in a grid, taken from one of two sources. Given a
 * Position_v2, the constructor binds its AmcList at once. Given null, Load fetches rows from
 * DataBaseEgaisManager.GetFormExcise using ObjectID and FormB, which the caller must set before
 * showing the form, and closes the form if nothing comes back. Window size, position and state are
 * saved on closing and restored on load.
 */
using LormeVan.BusinesLogic;
using LormeVan.UI.Components;
using System;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public partial class FViewExciseQuantity : ThemeForm
    {
        public BindingSource bsAkciz;
        public string FormB { get; set; }
        private Position_v2 pos;
        public int ObjectID { get; set; }

        public FViewExciseQuantity(Position_v2 pos)
        {          
            this.pos = pos;
            InitializeComponent();
            
            if (pos != null)
            {
                bsAkciz = new BindingSource();
                // The columns renamed or hidden below must exist in AmcList's items, or the name
                // lookups fail.
                bsAkciz.DataSource = pos.AmcList;

                dgvExcise.DataSource = bsAkciz;
                dgvExcise.Columns["Status"].Visible = false;
                dgvExcise.Columns["BoxNumber"].Visible = false;
                dgvExcise.Columns["Serial"].HeaderText = "Серия";
                dgvExcise.Columns["FullName"].Visible = false;
                dgvExcise.Columns["Identity"].Visible = false;
                dgvExcise.Columns["Mark"].HeaderText = "Марка";
                dgvExcise.Columns["Mark"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            // Default size; Deserializing on Load replaces it when saved settings exist.
            Size = new System.Drawing.Size(800, 600);
        }  

        private void Serializing()
        {
            try
            {
                SerializationData serializeInstance = new SerializationData
                {
                    FormDetailsTTN = new FormDetailsTTN(),
                };
                serializeInstance.FormDetailsTTN.Width = this.Width;
                serializeInstance.FormDetailsTTN.Height = this.Height;
                serializeInstance.FormDetailsTTN.LocationX = this.Location.X;
                serializeInstance.FormDetailsTTN.LocationY = this.Location.Y;
                serializeInstance.FormDetailsTTN.windowState = this.WindowState;
                // Stored under the form's Name, the same key Deserializing reads; a failure is
                // logged, not thrown.
                Serializing_v2.Save(Name, serializeInstance);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализации просмотра ТТН.");
            }
        }

        private void Deserializing()
        {
            try
            {
                // With no saved data the form keeps the size set in the constructor.
                if (!Serializing_v2.Load(Name, out SerializationData serializeInstance))
                    return;
                // Saved sizes are clamped to at least 700 by 400: a saved 650 by 300 is restored
                // as 700 by 400.
                Width = serializeInstance.FormDetailsTTN.Width < 700 ? 700 : serializeInstance.FormDetailsTTN.Width;
                Height = serializeInstance.FormDetailsTTN.Height < 400 ? 400 : serializeInstance.FormDetailsTTN.Height;
                Location = new System.Drawing.Point(serializeInstance.FormDetailsTTN.LocationX, serializeInstance.FormDetailsTTN.LocationY);
                WindowState = serializeInstance.FormDetailsTTN.windowState;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка десериализации справочника.");
            }
        }
        private void FViewExciseQuantity_Load(object sender, EventArgs e)
        {
            if (pos == null)
            {
                dgvExcise.Rows.Clear();
                bsAkciz = new BindingSource();
                bsAkciz.DataSource = DataBaseEgaisManager.GetFormExcise(ObjectID, FormB);

                dgvExcise.DataSource = bsAkciz;
               
                // An empty result closes the form at once and returns before Deserializing runs,
                // so nothing is restored.
                if (dgvExcise.Rows.Count == 0)
                {
                    MessageBox.Show("Данный товар не приходил с акцизной маркой. \n Либо в БД нет информации о марках этого товара \n\n Окно будет закрыто");
                    Close();
                    return;
                }
                dgvExcise.Columns["Excise"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvExcise.Columns["Status"].HeaderText = "Статус";
                
            }
            Deserializing();
        }
        private void FViewExciseQuantity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are saved from both FormClosing and FormClosed, so the same values are
            // written twice per close.
            Serializing();
        }

        private void FViewExciseQuantity_FormClosing(object sender, FormClosingEventArgs e)
        {
            Serializing();
        }
    }
}
