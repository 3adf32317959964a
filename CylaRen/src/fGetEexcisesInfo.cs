/*
 * Shows the caller's goods rows and, on request, looks up each row's marking codes through
 * ChZMethods, storing per-code details on the row and correcting its type, price and quantity
 * fields. The constructor binds listDoc through bsGoods to dgvExcises; moving to another row
 * rebinds dgvMarksTTN to that row's ListExcisesInfo and gates the side panel on isMarkingGoods.
 * bshgStartCheck_Click loops over the rows and calls GetAllExcise, which recurses through child
 * codes until only leaf codes remain, then updates the row from the first entry of the last
 * response. Rows flagged IsEdit are painted green, and an empty token makes Load set a Cancel
 * result.
 */
using LormeVan;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CylaRen
{
    public partial class fGetEexcisesInfo : Form
    {
        /// <summary>
        /// Rows are changed in place, so the caller's list sees every update made here.
        /// </summary>
        TeltaRexBindingList<ViewDocModel> listDoc;
        BindingSource bsGoods = new BindingSource();

        /// <summary>
        /// Holds the token checked in Load and performs the GetExciseInfo requests.
        /// </summary>
        ChZMethods methods;
        public fGetEexcisesInfo(TeltaRexBindingList<ViewDocModel> listDoc)
        {
            this.listDoc = listDoc;
            methods = new ChZMethods();
            InitializeComponent();
            // Set before binding so that only the designer's columns appear, each matched by
            // DataPropertyName.
            dgvExcises.AutoGenerateColumns = false;
            bsGoods.DataSource = listDoc;
            bsGoods.CurrentItemChanged += BsGoods_CurrentItemChanged;
            dgvExcises.DataSource = bsGoods;
            dgvExcises.RowPostPaint += DgvExcises_RowPostPaint;

        }

        /// <summary>
        /// Fires when the current row or its item changes; the marks grid then always shows the
        /// selected row's details.
        /// </summary>
        private void BsGoods_CurrentItemChanged(object sender, EventArgs e)
        {
            ViewDocModel row = (ViewDocModel)bsGoods.Current;
            // Enabled is only gated while the panel is collapsed, so an open panel can still be
            // collapsed.
            if (krhgExcises.Collapsed)
                krhgExcises.Enabled = row.isMarkingGoods;
            dgvMarksTTN.AutoGenerateColumns = false;
            dgvMarksTTN.DataSource = row.ListExcisesInfo;

        }

        private void fGetEexcisesInfo_Load(object sender, EventArgs e)
        {
            // An empty or whitespace token returns DialogResult.Cancel.
            if (String.IsNullOrWhiteSpace(methods.tocken))
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void bshgStartCheck_Click(object sender, EventArgs e)
        {
            WaitPlease.ShowWithDataAsync(Lang.ПожалуйстаЖдите);
            foreach (ViewDocModel row in bsGoods)
            {
                // Details from an earlier run are dropped before a row with codes is checked
                // again.
                if (row.ListExcise == null || !row.ListExcise.Any())
                {
                    continue;
                }

                // Cleared so that GetAllExcise starts a fresh list instead of appending to an
                // earlier run's entries.
                row.ListExcisesInfo = null;
                if (row.ListOtherBarcodes == null) row.ListOtherBarcodes = new List<string>();
                GetAllExcise(row.ListExcise, row);
                // Repainting after each row lets the IsEdit tint show as the loop advances.
                dgvExcises.Refresh();
            }
            WaitPlease.Close();
            MessageExtra.Show(this, "Данные от ГИС МТ получены", "Рекомендуется проверить полученные данные.", "",
                "\"На ГИС МТ надейся, но сам не плошай\" ;)");
        }

        /// <summary>
        /// Sends the codes, then splits the response: elements whose cisInfo has children add those
        /// codes to the next request, and the others become ExcisesInfo entries. For example, one
        /// box code with 10 pack children gives 10 child codes on the first call and 10 entries on
        /// the second, after which the row fields are set from the first pack.
        /// </summary>
        private void GetAllExcise(List<string> excises, ViewDocModel row, JArray jsonArrayTmp = null)
        {
            string exciseInfo = methods.GetExciseInfo(excises);
            // An empty response leaves the row untouched, so ListExcisesInfo stays null after the
            // reset in bshgStartCheck_Click.
            if (String.IsNullOrWhiteSpace(exciseInfo)) return;
            JArray jsonArray = JArray.Parse(exciseInfo);
            List<string> childList = new List<string>();
            foreach (var ciss in jsonArray)
            {
                dynamic exciseInfoIn = JsonConvert.DeserializeObject(ciss.ToString());
                if (exciseInfoIn == null) continue;
                if (exciseInfoIn.cisInfo != null)
                {
                    if (exciseInfoIn.cisInfo.child != null && exciseInfoIn.cisInfo.child.Count > 0)
                    {
                        childList.AddRange(exciseInfoIn.cisInfo.child.ToObject<string[]>());
                    }
                    else
                    {
                        // Only the first certDoc supplies the document fields; with none, those
                        // fields stay null.
                        JArray certDocs = exciseInfoIn.cisInfo?.certDoc as JArray;
                        dynamic firstCertDoc = certDocs != null && certDocs.Count > 0 ? certDocs[0] : null;
                        ExcisesInfo excisesInfo = new ExcisesInfo
                        {
                            Excise = exciseInfoIn.cisInfo?.requestedCis,
                            ExpirationDate = exciseInfoIn.cisInfo?.expirationDate,
                            MaxRetailPrice = exciseInfoIn.cisInfo?.maxRetailPrice,
                            Status = exciseInfoIn.cisInfo?.status,
                            StatusGroup = firstCertDoc?.statusGroup,
                            DateDoc = firstCertDoc?.date,
                            NumberDoc = firstCertDoc?.number,
                            TypeDoc = firstCertDoc?.type
                        };
                        if (row.ListExcisesInfo == null)
                            row.ListExcisesInfo = new List<ExcisesInfo>();
                        row.ListExcisesInfo.Add(excisesInfo);
                    }
                }
            }

            if (childList.Any())
                GetAllExcise(childList, row, jsonArray);
            else
            {
                // Guarantees a non-null list even when no leaf entries were found, so the bound
                // grid and the Count below work.
                if (row.ListExcisesInfo == null) row.ListExcisesInfo = new List<ExcisesInfo>();
                if (jsonArray.Count == 0) return;
                // Row-level fields come from the first element of the final response only.
                dynamic exciseInfoIn = JsonConvert.DeserializeObject(jsonArray[0].ToString());
                if (exciseInfoIn?.cisInfo == null) return;
                row.GTIN = exciseInfoIn?.cisInfo.gtin;
                // Divides by 100, so 12950 becomes 129.50; a missing price gives 0.
                row.MRC = exciseInfoIn.cisInfo.maxRetailPrice == null ? 0 : exciseInfoIn.cisInfo.maxRetailPrice / 100m;
                string serverString = exciseInfoIn.cisInfo.productGroup;
                if (String.IsNullOrWhiteSpace(serverString))
                {
                    return;
                }
                // If the group name matches no EnumTypeGood value, IsEdit is set whenever TypeMark
                // isn't 3, but TypeMark itself is left as it was.
                if (!Enum.TryParse(serverString, true, out EnumTypeGood productGroup))
                {
                    if (row.edoset.TypeMark != 3) row.IsEdit = true;
                }
                else
                switch (productGroup)
                {
                    // In each case IsEdit is raised only when a stored value differs from the
                    // value being written.
                    case EnumTypeGood.wheelchairs:
                        if (row.edoset.TypeMark != 111) row.IsEdit = true;
                        row.edoset.TypeMark = 111;
                        if (!row.boolFPType) row.IsEdit = true;
                        row.boolFPType = true;
                        break;
                    case EnumTypeGood.beer:
                        if (row.edoset.TypeMark != 1520) row.IsEdit = true;
                        if (!row.boolFPType) row.IsEdit = true;
                        row.edoset.TypeMark = 1520;
                        break;
                    case EnumTypeGood.tobacco:
                    case EnumTypeGood.milk:
                    case EnumTypeGood.furs:
                        // Keeps the row total and rescales the unit count. With SumPriceInNDS 1000
                        // and Quantity 1, the old unit price is 1000; with 10 codes the new one is
                        // 100, so Ratio is 10.
                        if (row.Quantity != row.ListExcisesInfo.Count)
                        {
                            var oldPriceByQuantity = row.SumPriceInNDS / row.Quantity;
                            row.Quantity = excises.Count;
                            var newPriceByQuantity = row.SumPriceInNDS / row.Quantity;
                            row.Ratio = oldPriceByQuantity / newPriceByQuantity;
                            row.IsEdit = true;
                        }
                        if (row.edoset.TypeMark != 5) row.IsEdit = true;
                        row.edoset.TypeMark = 5;
                        if (!row.boolFPType) row.IsEdit = true;
                        row.boolFPType = true;
                        break;
                    default:
                        if (row.edoset.TypeMark != 3) row.IsEdit = true;
                        row.edoset.TypeMark = 3;
                        break;
                }

            }
        }

        /// <summary>
        /// BindingSource implements IBindingList, so the painted row's index gives its
        /// ViewDocModel; rows with IsEdit get a LightGreen background.
        /// </summary>
        private void DgvExcises_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var ds = (IBindingList)dgvExcises.DataSource;
            ViewDocModel row = (ViewDocModel)ds[e.RowIndex];
            if (row.IsEdit)
            {
                dgvExcises.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
            }
        }

        /// <summary>
        /// Removes parentheses, drops a leading "01" or "02" when at least 16 characters remain,
        /// and keeps 14 digits. "(01)04600000000017(21)ABC" becomes "04600000000017" and is added
        /// as "4600000000017", because parsing to long drops the leading zero. Values that don't
        /// parse or give zero are skipped.
        /// </summary>
        private List<string> GetGTIN(List<string> childList)
        {
            List<string> globalParentsTMP = new List<string>();
            foreach (var item in childList)
            {
                string codeToAdd = string.Empty;

                string iscode = item.Replace(")", "").Replace("(", "");

                if ((iscode.StartsWith("01") || iscode.StartsWith("02")) && iscode.Length >= 16)
                    iscode = iscode.Substring(2).Substring(0, 14);
                else if (iscode.Length >= 16)
                    iscode = iscode.Substring(0, 14);


                long.TryParse(iscode, out long gtinExt);
                if (gtinExt > 0)
                    globalParentsTMP.Add(gtinExt.ToString());
            }
            return globalParentsTMP;
        }

        /// <summary>
        /// Expanding binds the current row's details, widens column 1 to 500, and hides the expiry
        /// or price column when any entry leaves it blank. Collapsing returns the width to 30 and
        /// reapplies the isMarkingGoods gate. Suspending layout applies the width change in one
        /// pass.
        /// </summary>
        private void krhgExcises_Click(object sender, EventArgs e)
        {
            tlpMain.SuspendLayout();
            ViewDocModel row = (ViewDocModel)bsGoods.Current;
            if (krhgExcises.Collapsed)
            {
                dgvMarksTTN.DataSource = row.ListExcisesInfo;
                krhgExcises.Collapsed = false;
                this.tlpMain.ColumnStyles[1].Width = 500;
                if (row.ListExcisesInfo != null && row.ListExcisesInfo.Any(x => String.IsNullOrWhiteSpace(x.ExpirationDate))) dgvMarksTTN.Columns["colExpirationDate"].Visible = false;
                if (row.ListExcisesInfo != null && row.ListExcisesInfo.Any(x => String.IsNullOrWhiteSpace(x.MaxRetailPrice))) dgvMarksTTN.Columns["colMaxRetailPrice"].Visible = false;
            }
            else
            {
                krhgExcises.Collapsed = true;
                this.tlpMain.ColumnStyles[1].Width = 30;
                krhgExcises.Enabled = row.isMarkingGoods;
            }
            tlpMain.ResumeLayout();
        }

        /// <summary>
        /// Returns OK to the caller; the rows were already changed in place.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void dgvMarksTTN_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

        }

        /// <summary>
        /// Only the status group column is colored, using the StatusColor of the bound ExcisesInfo;
        /// rows without one keep the default style.
        /// </summary>
        private void dgvMarksTTN_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvMarksTTN.Columns[e.ColumnIndex].Name == "colStatusGrouptext")
            {
                ExcisesInfo exciseInfo = dgvMarksTTN.Rows[e.RowIndex].DataBoundItem as ExcisesInfo;
                if (exciseInfo != null)
                {
                    e.CellStyle.BackColor = exciseInfo.StatusColor;
                }
            }
        }
    }
}
