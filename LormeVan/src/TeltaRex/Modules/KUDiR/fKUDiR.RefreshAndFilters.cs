/*
 * Refreshes the cash-record grid and the summary labels from the current filter controls, saves
 * form state on closing, and resets the filters. RefreshDocks reads the object, user and partner
 * selections and the date range, rebinds records from CashBook, then fills the labels from sums
 * grouped by pay type and sign, plus quarterly totals. The reset handler restores the filter
 * defaults, then calls RefreshDocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.KUDiR
{
    public partial class fKUDiR : LormeVan.UI.Components.ThemeForm
    {
        private void RefreshDocks()
        {
            ObjectID = Convert.ToInt32(kcbObject.SelectedValue);
            var iUserID = Convert.ToInt32(kcbUser.SelectedValue);            
            // Partner ID 0 stands for no partner chosen.
            var partner = currentPartner != null ? currentPartner.ID : 0;                        

            BsCashRecords.DataSource = CashBook.GetCashRecords(dtpRangeMin.Value, dtpRangeMax.Value, ObjectID, partner);
            var sums = GetCashSumBase(dtpRangeMin.Value, dtpRangeMax.Value, ObjectID, iUserID, partner);
            // When sums is null, the grid is already rebound but every label keeps its previous
            // text.
            if(sums == null)
            {
                return;
            }
            // Sign 1 rows feed the Prihod labels and Sign -1 rows the Rashod labels; only the
            // first row matching each pay type and sign is shown.
            lblPrihodNal.Text = "Наличными: " + sums.Where(x => x.PayType == 1 && x.Sign == 1).Select(x => x.Nal).FirstOrDefault().ToString("C2");
            lblPrihodCard.Text = "Безнал: " + sums.Where(x => x.PayType == 3 && x.Sign == 1).Select(x => x.Card).FirstOrDefault().ToString("C2");

            lblRashodNal.Text = "Наличными: " + sums.Where(x => x.PayType == 1 && x.Sign == -1).Select(x => x.Nal).FirstOrDefault().ToString("C2");
            lblRashodCard.Text = "Безнал: " + sums.Where(x => x.PayType == 3 && x.Sign == -1).Select(x => x.Card).FirstOrDefault().ToString("C2");
            lblBankComission.Text = "в т.ч. банк. комиссия: " + sums.Where(x => x.PayType == 3 && x.Sign == -1).Select(x => x.BankComission).FirstOrDefault().ToString("C2");

            // Quarterly totals use only the year of the start date, even when the range spans two
            // years.
            List<dynamic> dataRow = GetQuarterlySums(dtpRangeMin.Value.Year);
            lbl1kv.Text = (dataRow.FirstOrDefault(x => x.Quarter == 1).TotalSum).ToString("C2");
            lbl2kv.Text = (dataRow.FirstOrDefault(x => x.Quarter == 2).TotalSum).ToString("C2");
            lbl3kv.Text = (dataRow.FirstOrDefault(x => x.Quarter == 3).TotalSum).ToString("C2");
            lbl4kv.Text = (dataRow.FirstOrDefault(x => x.Quarter == 4).TotalSum).ToString("C2");
        }

        private void fKUDiR_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form state is serialized on every close.
            Serializing();
        }
        #region filters
        
        private void dgvDocuments_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right click opens the column-visibility menu, at the cursor position.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                cmsVisibleColumnDataGridView.Show(System.Windows.Forms.Control.MousePosition);
        }
        private void tsmiResetFilters_Click(object sender, EventArgs e)
        {
            try
            {
                // The object filter is cleared only when the active user's ObjectID is 0;
                // otherwise the current selection stays.
                if (CurrentSettings_v2.ActiveUser.ObjectID == 0)
                {
                    kcbObject.SelectedValue = 0;
                }
                kcbType.SelectedValue = 0;
                kcbPayType.SelectedValue = 0;
                kcbOperType.SelectedValue = 0;
                kcbUser.SelectedValue = 0;
                // Both ends are set to now, so the reset range is today.
                dtpRangeMin.Value = DateTime.Now;
                dtpRangeMax.Value = DateTime.Now;
                RefreshDocks();
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, so the form stays open.
                AppLogs.MessageLog("tsmiResetFilters_Click(). \n" + ex.Message, ELogStatus.Error, false);

            }
        }

        #endregion filters
    }
}
