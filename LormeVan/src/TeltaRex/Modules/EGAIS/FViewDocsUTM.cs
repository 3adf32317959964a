/*
 * Lists the documents held by one UTM in two read-only grids, filled from GetUTM.getUTMDocs with
 * "out" and "in", and lets the user tick rows for deletion. GetDocs rebuilds both grids on load
 * and on refresh. The click handlers flip the Checkin value between 0 and 1. The delete button
 * sends the hidden url of each ticked dgvDocsOut row to GetUTM.StartAsyncDeleteUTM.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public partial class FViewDocsUTM : Form
    {
        /// <summary>
        /// Passed unchanged to both getUTMDocs calls.
        /// </summary>
        private string UTM;
        public FViewDocsUTM(string UTM)
        {
            this.UTM = UTM;
            InitializeComponent();
        }

        private void FViewDocsUTM_Load(object sender, EventArgs e)
        {
            GetDocs();
        }
        /// <summary>
        /// Смена признака удаления
        /// </summary>
        private void dgvDocsOut_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The grid is ReadOnly, so the handler writes the new value itself; column 0 is
            // Checkin because GetDocs adds it before binding.
            if (e.ColumnIndex == 0)//если клик по checkbox
            {
                int NewStatus = 0;
                // Convert.ToInt32 turns a never-set null cell into 0, so the first click stores 1
                // and the next click stores 0.
                if (Convert.ToInt32(dgvDocsOut.CurrentRow.Cells["Checkin"].Value) == 0)
                {
                    NewStatus = 1;
                }
                else
                {
                    NewStatus = 0;
                }

                dgvDocsOut.CurrentRow.Cells["Checkin"].Value = NewStatus;
                dgvDocsOut.EndEdit();
               
            }//checkbox
        }

        private void dgvDocsIn_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)//если клик по checkbox
            {
                int NewStatus = 0;
                if (Convert.ToInt32(dgvDocsIn.CurrentRow.Cells["Checkin"].Value) == 0)
                {
                    NewStatus = 1;
                }
                else
                {
                    NewStatus = 0;
                }

                dgvDocsIn.CurrentRow.Cells["Checkin"].Value = NewStatus;
                dgvDocsIn.EndEdit();

            }//checkbox
        }

        public void GetDocs()
        {
            // Unbinding drops the columns generated from earlier data. The hand-added Checkin
            // column stays and is removed below, except on first load, when the grids have no
            // columns yet.
            dgvDocsIn.DataSource = null;
            dgvDocsOut.DataSource = null;
            if (dgvDocsOut.Columns.Count > 0)
            {
                dgvDocsOut.Columns.Remove("Checkin");
            }
            if (dgvDocsIn.Columns.Count > 0)
            {
                dgvDocsIn.Columns.Remove("Checkin");
            }

            // Each grid needs its own column object; adding it before binding keeps it at index 0,
            // where the click handlers look for it.
            DataGridViewCheckBoxColumn Check = new DataGridViewCheckBoxColumn();
            Check.Name = "Checkin";
            Check.HeaderText = "";
            Check.Width = 50;
            Check.ReadOnly = false;
            Check.FillWeight = 10;

            dgvDocsOut.Columns.Add(Check);

            DataGridViewCheckBoxColumn Check2 = new DataGridViewCheckBoxColumn();
            Check2.Name = "Checkin";
            Check2.HeaderText = "";
            Check2.Width = 50;
            Check2.ReadOnly = false;
            Check2.FillWeight = 10;

            dgvDocsIn.Columns.Add(Check2);

            // The returned data must have sign, number, type and url columns; url is hidden but is
            // the value the delete button sends.
            dgvDocsOut.DataSource = GetUTM.getUTMDocs(UTM, "out");
            dgvDocsIn.DataSource = GetUTM.getUTMDocs(UTM, "in");
            dgvDocsOut.Columns["sign"].HeaderText = "Сигнатура";
            dgvDocsOut.Columns["number"].HeaderText = "Номер документа";
            dgvDocsOut.Columns["type"].HeaderText = "Тип документа";
            dgvDocsOut.Columns["url"].Visible = false;
            
            dgvDocsIn.Columns["sign"].HeaderText = "Сигнатура";
            dgvDocsIn.Columns["number"].HeaderText = "Номер документа";
            dgvDocsIn.Columns["type"].HeaderText = "Тип документа";
            dgvDocsIn.Columns["url"].Visible = false;
          

          
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            GetDocs();
        }

        private void btnDelDocsUTM_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in dgvDocsOut.Rows)//проходим циклом по выбранным значениям
            {
                if (Convert.ToInt32(dr.Cells["Checkin"].Value) == 1)
                {
                    dgvDocsOut.CurrentCell = dr.Cells["Checkin"];
                    GetUTM.StartAsyncDeleteUTM(dr.Cells["url"].Value.ToString());

                    // Only the tick is cleared; the row stays listed until the user presses
                    // refresh, as the message below asks.
                    dr.Cells["Checkin"].Value = 0;
                }
            }

           
            MessageBox.Show("Готово. Нажмите кнопку обновить");
        }


        /// <summary>
        /// Runs GetUTM.DeleteUTM for the row's url on a thread-pool task, so the caller can await
        /// it.
        /// </summary>
        public async Task AsyncDeleteUTMDocs(DataGridViewRow Dr)
        {
            await Task.Run(() =>
            {
                GetUTM.DeleteUTM(Dr.Cells["url"].Value.ToString());
            });
        }
    }
}
