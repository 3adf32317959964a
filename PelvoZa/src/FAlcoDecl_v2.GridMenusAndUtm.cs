/*
 * Runs the right-click menus, cell editing and UTM submission for the operations and purchase
 * grids of the declaration form. The grids and the check button share one menu, cmsMenu, and each
 * mouse-down handler sets which of its items are shown before opening it. Menu actions then read
 * the row that the right-click made current. Filters narrow both grids through the temporary lists
 * and the isRemoveFilter flag. Red highlighting of negative quantities, out-of-period dates and
 * blank numbers is applied by tsmiRecolor_Click and cleared per cell on end of edit.
 * CheckConfiguration resolves the UTM base address that both UTM menu items use.
 */
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.UI;
using PelvoZa.Models;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace PelvoZa
{
    public partial class FAlcoDecl_v2 : Form
    {
        private void dgvOperations_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a non-left button opens the menu, so left clicks keep normal selection and
            // editing.
            if (e.Button == MouseButtons.Left)
                return;
            // A header row or row-header column has no cell to select, so the menu is not offered
            // there.
            if (e.RowIndex == -1)
                return;
            if (e.ColumnIndex == -1)
                return;
            // The clicked cell becomes current before the menu opens, because the filter actions
            // read PID, ObIDOper and CodeAPOper from dgvOperations.CurrentRow.
            dgvOperations.CurrentCell = dgvOperations[e.ColumnIndex, e.RowIndex];

            // cmsMenu is shared with the purchase grid and the check button, so every item this
            // opener cares about is set explicitly; otherwise it would keep the visibility left by
            // the previous opener.
            tsmiRecolor.Visible = false;
            tsmiNullQuantityPrev.Visible = false;
            tsmiNullQuantityPost.Visible = false;
            tsmiLoadPrevQuantity.Visible = false;
            tsmiFilterProducer.Visible = true;
            tsmiFilterObject.Visible = true;
            tsmiFilterCodeAP.Visible = true;
            tsmiRemoveFilter.Visible = true;
            tsmiLoadSverka.Visible = false;
            tsmiNullMinusQuantityPost.Visible = false;
            tsmiNullMinusQuantityPrev.Visible = false;
            tsmiLoadDeclOtherObject.Visible = false;
            tsmiSendUtm.Visible = false;
            tsmiOpenUtm.Visible = false;
            
            // Copying declared previous quantities is offered only once tsmiLoadPrevQuantity_Click
            // has loaded them and shown the PrevDALDekl column.
            tsmiIsPrevQuantity.Visible = dgvOperations.Columns["PrevDALDekl"].Visible;
            cmsMenu.Show(Control.MousePosition);
        }
        private void dgvPurchase_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                return;
            if (e.RowIndex == -1)
                return;
            if (e.ColumnIndex == -1)
                return;
            // Making the clicked cell current is what lets tsmiLoadSverka_Click read PurchID from
            // the right-clicked purchase row.
            dgvPurchase.CurrentCell = dgvPurchase[e.ColumnIndex, e.RowIndex];

            tsmiRecolor.Visible = false;
            tsmiNullQuantityPrev.Visible = false;
            tsmiNullQuantityPost.Visible = false;
            tsmiLoadPrevQuantity.Visible = false;
            tsmiFilterProducer.Visible = false;
            tsmiFilterObject.Visible = false;
            tsmiFilterCodeAP.Visible = false;
            tsmiRemoveFilter.Visible = false;
            // Reconciliation loading is the only item the purchase grid exposes.
            tsmiLoadSverka.Visible = true;
            tsmiIsPrevQuantity.Visible = false;
            tsmiNullMinusQuantityPost.Visible = false;
            tsmiNullMinusQuantityPrev.Visible = false;
            tsmiLoadDeclOtherObject.Visible = false;
            tsmiSendUtm.Visible = false;
            tsmiOpenUtm.Visible = false;
            cmsMenu.Show(Control.MousePosition);
        }

        private void dgvCurrent_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            int index = dgv.CurrentCell.ColumnIndex;
            // Only numeric columns get the key filter, so text and date columns accept any input.
            if (dgv.Columns[index].ValueType == typeof(decimal) || dgv.Columns[index].ValueType == typeof(double))
            {
                e.Control.KeyPress += CheckKey;
            }
        }

        /// <summary>
        /// Maps both '.' and ',' to the first character of CurrentSettings_v2.Separator and
        /// otherwise accepts only control keys and digits. For example, with a "," separator,
        /// typing '.' inserts ','; typing 'a' or '-' sets Handled and the key is dropped, so a
        /// minus sign cannot be typed.
        /// </summary>
        private void CheckKey(object sender, KeyPressEventArgs e)
        {
            DataGridViewTextBoxEditingControl Input = (DataGridViewTextBoxEditingControl)sender;

            if (dgvOperations.Columns[dgvOperations.CurrentCell.ColumnIndex].ValueType == typeof(double) || dgvOperations.Columns[dgvOperations.CurrentCell.ColumnIndex].ValueType == typeof(decimal))
            {
                if (Input != null)
                {
                    if (e.KeyChar == '.' || e.KeyChar == ',')
                    {
                        // Rewriting KeyChar, rather than rejecting it, lets either separator key
                        // produce the configured one.
                        e.KeyChar = CurrentSettings_v2.Separator[0];
                        e.Handled = false;
                        return;
                    }
                }

                // Control characters such as Backspace stay allowed so the user can still delete;
                // any other non-digit is swallowed.
                e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
            }
        }

        /// <summary>
        /// When a numeric cell is emptied, its blank text cannot be converted, so the edit is
        /// cancelled and the cell goes back to its previous value. Other data errors in this grid
        /// are left without any message.
        /// </summary>
        private void dgvOperations_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == -1)
                return;
            if (dgvOperations.Columns[e.ColumnIndex].ValueType == typeof(double) || dgvOperations.Columns[e.ColumnIndex].ValueType == typeof(decimal))
            {
                if (string.IsNullOrWhiteSpace(dgvOperations[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString()))
                {
                    dgvOperations.CancelEdit();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Walks OperationProducerList with a counter and colours grid row i from list item i, so
        /// it assumes the grid shows the list in the same order. Negative PostDAL or PrevDAL turns
        /// white on red, and any other value is reset to black on white.
        /// </summary>
        private void tsmiRecolor_Click(object sender, EventArgs e)
        {

            int i = 0;
            foreach (OperationProducer operProd in organization.OperationProducerList)
            {
                if (operProd.PostDAL < 0)
                {
                    if (dgvOperations.Rows[i] != null)
                    {
                        dgvOperations.Rows[i].Cells["PostDAL"].Style.BackColor = Color.Red;
                        dgvOperations.Rows[i].Cells["PostDAL"].Style.ForeColor = Color.White;
                    }
                }
                else
                {
                    if (dgvOperations.Rows[i] != null)
                    {
                        dgvOperations.Rows[i].Cells["PostDAL"].Style.BackColor = Color.White;
                        dgvOperations.Rows[i].Cells["PostDAL"].Style.ForeColor = Color.Black;
                    }
                }

                if (operProd.PrevDAL < 0)
                {
                    if (dgvOperations.Rows[i] != null)
                    {
                        dgvOperations.Rows[i].Cells["PrevDAL"].Style.BackColor = Color.Red;
                        dgvOperations.Rows[i].Cells["PrevDAL"].Style.ForeColor = Color.White;
                    }
                }
                else
                {
                    if (dgvOperations.Rows[i] != null)
                    {
                        dgvOperations.Rows[i].Cells["PrevDAL"].Style.BackColor = Color.White;
                        dgvOperations.Rows[i].Cells["PrevDAL"].Style.ForeColor = Color.Black;
                    }
                }
                i++;
            }
            // The counter restarts because purchases are matched to dgvPurchase rows in the same
            // index-by-index way.
            i = 0;
            organization.GetDate(out DateTime dateFrom, out DateTime dateTo);
            foreach (OperationPurchase row in organization.OperationPurchaseList)
            {
                // Purchase cells are only turned red here, never reset; dgvPurchase_CellEndEdit
                // turns them back once corrected.
                if (!row.PurcDate.IsInRange(dateFrom, dateTo))
                {
                    dgvPurchase.Rows[i].Cells["PurcDate"].Style.BackColor = Color.Red;
                    dgvPurchase.Rows[i].Cells["PurcDate"].Style.ForeColor = Color.White;
                }

                if (string.IsNullOrWhiteSpace(row.PurchNumb))
                {
                    dgvPurchase.Rows[i].Cells["PurchNumb"].Style.BackColor = Color.Red;
                    dgvPurchase.Rows[i].Cells["PurchNumb"].Style.ForeColor = Color.White;
                }
                i++;
            }
        }

        /// <summary>
        /// Only clears the red marking when the edited PrevDAL or PostDAL value converts to zero or
        /// more; a cell is never turned red here. The check compares cell objects, so it fires only
        /// when the edited cell is that row's PrevDAL or PostDAL cell.
        /// </summary>
        private void dgvOperations_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //Изменяем цвет колонки PrevDAL при верно введенном колчестве
            if (dgvOperations.CurrentCell == dgvOperations.CurrentRow.Cells["PrevDAL"] && Convert.ToDecimal(dgvOperations.CurrentCell.EditedFormattedValue) >= 0)
            {
                dgvOperations.CurrentRow.Cells["PrevDAL"].Style.BackColor = Color.White;
                dgvOperations.CurrentRow.Cells["PrevDAL"].Style.ForeColor = Color.Black;
            }
            //Изменяем цвет колонки PostDAL при верно введенном колчестве
            if (dgvOperations.CurrentCell == dgvOperations.CurrentRow.Cells["PostDAL"] && Convert.ToDecimal(dgvOperations.CurrentCell.EditedFormattedValue) >= 0)
            {
                dgvOperations.CurrentRow.Cells["PostDAL"].Style.BackColor = Color.White;
                dgvOperations.CurrentRow.Cells["PostDAL"].Style.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Clears the red marking on PurchNumb once it is non-blank, and on PurcDate once the
        /// edited date falls inside the organization's period.
        /// </summary>
        private void dgvPurchase_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //Изменяем цвет колонки PurchNumb при заполненном номере
            if (dgvPurchase.CurrentCell == dgvPurchase.CurrentRow.Cells["PurchNumb"] && !string.IsNullOrWhiteSpace(dgvPurchase.CurrentCell.EditedFormattedValue.ToString()))
            {
                dgvPurchase.CurrentRow.Cells["PurchNumb"].Style.BackColor = Color.White;
                dgvPurchase.CurrentRow.Cells["PurchNumb"].Style.ForeColor = Color.Black;
            }
            //Изменяем цвет колонки PurcDate при дате внутри периода
            if (dgvPurchase.CurrentCell == dgvPurchase.CurrentRow.Cells["PurcDate"])
            {
                organization.GetDate(out DateTime dateFrom, out DateTime dateTo);
                // A text that fails to parse leaves dt at DateTime.MinValue, which is then tested
                // against the period like any other date.
                DateTime.TryParse(dgvPurchase.CurrentCell.EditedFormattedValue.ToString(), out DateTime dt);
                if (dt.IsInRange(dateFrom, dateTo))
                {
                    dgvPurchase.CurrentRow.Cells["PurcDate"].Style.BackColor = Color.White;
                    dgvPurchase.CurrentRow.Cells["PurcDate"].Style.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// An unparseable date in a DateTime column reverts the cell to its previous value instead
        /// of keeping the bad text.
        /// </summary>
        private void dgvPurchase_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == -1)
                return;
            if (dgvPurchase.Columns[e.ColumnIndex].ValueType == typeof(DateTime))
            {
                if (!DateTime.TryParse(dgvPurchase[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out DateTime dt))
                {
                    dgvPurchase.CancelEdit();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Sets PrevDAL to zero on every producer row; Refresh repaints the grid because the values
        /// were changed on the objects rather than through its cells.
        /// </summary>
        private void tsmiNullQuantityPrev_Click(object sender, EventArgs e)
        {
            foreach(OperationProducer operProd in organization.OperationProducerList)
            {
                operProd.PrevDAL = 0;
            }
            dgvOperations.Refresh();
        }

        /// <summary>
        /// Same as the PrevDAL reset, for PostDAL.
        /// </summary>
        private void tsmiNullQuantityPost_Click(object sender, EventArgs e)
        {
            foreach (OperationProducer operProd in organization.OperationProducerList)
            {
                operProd.PostDAL = 0;
            }
            dgvOperations.Refresh();
        }

        /// <summary>
        /// Filters stack. The first filter after a removal (temp list empty and isRemoveFilter set)
        /// starts from the organization's full lists, and later filters narrow what is already
        /// shown. For example, producer PID 7 followed by object 3 leaves only rows with PID 7 and
        /// ObID 3. Because isRemoveFilter is then false, a filter that leaves nothing stays empty
        /// until the filter is removed.
        /// </summary>
        private void tsmiFilterProducer_Click(object sender, EventArgs e)
        {
            if (OperationProducerListTemp.Count() == 0 && isRemoveFilter)
            {
                OperationProducerListTemp = organization.OperationProducerList;
            }
            if (OperationPurchaseListTemp.Count() == 0 && isRemoveFilter)
            {
                OperationPurchaseListTemp = organization.OperationPurchaseList;
            }
            int prodID = Convert.ToInt32(dgvOperations.CurrentRow.Cells["PID"].Value);
            // Each filter builds a new TeltaRexBindingList from a copied list, so the
            // organization's own lists are not altered by filtering.
            OperationProducerListTemp = new TeltaRexBindingList<OperationProducer>(OperationProducerListTemp.Where(x => x.PID == prodID).ToList());
            // Purchases are matched on ProdID against the producer's PID, keeping both grids on
            // the same producer.
            OperationPurchaseListTemp = new TeltaRexBindingList<OperationPurchase>(OperationPurchaseListTemp.Where(x => x.ProdID == prodID).ToList());
            dgvOperations.DataSource = OperationProducerListTemp;
            dgvPurchase.DataSource = OperationPurchaseListTemp;
            dgvOperations.Refresh();
            dgvPurchase.Refresh();
            isRemoveFilter = false;
        }

        /// <summary>
        /// Rebinds the grids to bsOper and the full purchase list. Once any filter has run, the
        /// temp lists are fresh copies, so these Clear calls empty only them, and their zero count
        /// together with isRemoveFilter lets the next filter start from the full lists again.
        /// </summary>
        private void tsmiRemoveFilter_Click(object sender, EventArgs e)
        {
            dgvOperations.DataSource = bsOper;
            dgvPurchase.DataSource = organization.OperationPurchaseList;
            OperationProducerListTemp.Clear();
            OperationPurchaseListTemp.Clear();
            isRemoveFilter = true;
        }

        private void tsmiFilterObject_Click(object sender, EventArgs e)
        {
            if (OperationProducerListTemp.Count() == 0 && isRemoveFilter)
            {
                OperationProducerListTemp = organization.OperationProducerList;
            }
            if (OperationPurchaseListTemp.Count() == 0 && isRemoveFilter)
            {
                OperationPurchaseListTemp = organization.OperationPurchaseList;
            }
            // Filters both grids on the clicked row's ObIDOper.
            int obID = Convert.ToInt32(dgvOperations.CurrentRow.Cells["ObIDOper"].Value);
            OperationProducerListTemp = new TeltaRexBindingList<OperationProducer>(OperationProducerListTemp.Where(x => x.ObID == obID).ToList());
            OperationPurchaseListTemp = new TeltaRexBindingList<OperationPurchase>(OperationPurchaseListTemp.Where(x => x.ObID == obID).ToList());
            dgvOperations.DataSource = OperationProducerListTemp;
            dgvPurchase.DataSource = OperationPurchaseListTemp;
            dgvOperations.Refresh();
            dgvPurchase.Refresh();
            isRemoveFilter = false;
        }

        private void tsmiFilterCodeAP_Click(object sender, EventArgs e)
        {
            if (OperationProducerListTemp.Count() == 0 && isRemoveFilter)
            {
                OperationProducerListTemp = organization.OperationProducerList;
            }
            if (OperationPurchaseListTemp.Count() == 0 && isRemoveFilter)
            {
                OperationPurchaseListTemp = organization.OperationPurchaseList;
            }
            // Filters both grids on the clicked row's CodeAPOper, compared as a string.
            string codeAP = dgvOperations.CurrentRow.Cells["CodeAPOper"].Value.ToString();
            OperationProducerListTemp = new TeltaRexBindingList<OperationProducer>(OperationProducerListTemp.Where(x => x.CodeAP == codeAP).ToList());
            OperationPurchaseListTemp = new TeltaRexBindingList<OperationPurchase>(OperationPurchaseListTemp.Where(x => x.CodeAP == codeAP).ToList());
            dgvOperations.DataSource = OperationProducerListTemp;
            dgvPurchase.DataSource = OperationPurchaseListTemp;
            dgvOperations.Refresh();
            dgvPurchase.Refresh();
            isRemoveFilter = false;
        }

        private void tsmiLoadPrevQuantity_Click(object sender, EventArgs e)
        {
            // The PrevDALDekl column is shown only when loading succeeds, and that in turn makes
            // tsmiIsPrevQuantity appear in the operations menu.
            if (getFileDeclaration.GetPreviewQuantity(organization))
            {
                dgvOperations.Columns["PrevDALDekl"].Visible = true;
                dgvOperations.Refresh();
            }
        }

        /// <summary>
        /// Overwrites PrevDAL with the loaded PrevDALDekl for every producer row.
        /// </summary>
        private void tsmiIsPrevQuantity_Click(object sender, EventArgs e)
        {
            foreach (OperationProducer operProd in organization.OperationProducerList)
            {
                operProd.PrevDAL = operProd.PrevDALDekl;
            }
            dgvOperations.Refresh();
        }

        private void tsmiLoadSverka_Click(object sender, EventArgs e)
        {
            // The purchase row comes from the cell made current by the right-click; QuantitySverka
            // is shown only if the reconciliation file loaded.
            int purchID = Convert.ToInt32(dgvPurchase.CurrentRow.Cells["PurchID"].Value);
            if (getSverka.LoadSverkaFile(organization, purchID))
            {
                dgvPurchase.Columns["QuantitySverka"].Visible = true;
                dgvPurchase.Refresh();
            }
        }

        /// <summary>
        /// Switches the next button between two states: green with the caption "Выгрузить" when the
        /// null-declaration box is checked, dark orange with "Продолжить" otherwise.
        /// </summary>
        private void chbNullDecl_CheckedChanged(object sender, EventArgs e)
        {
            btnNext.BackColor = chbNullDecl.Checked ? Color.ForestGreen : Color.DarkOrange;
            btnNext.Text = chbNullDecl.Checked ? "Выгрузить" : "Продолжить";
            btnHadeMadeVisible();
        }

        private void tsmiLoadDeclOtherObject_Click(object sender, EventArgs e)
        {
            // tmpFileNumb is incremented on getFileDeclaration before each load of another
            // object's declaration.
            getFileDeclaration.tmpFileNumb++;
            getFileDeclaration.GetOtherDecl(organization);
            dgvProducers.Refresh();
            dgvSuppliers.Refresh();
            dgvObjects.Refresh();
            dgvPurchase.Refresh();
            dgvOperations.Refresh();
            // Rebinding to the organization's full purchase list also drops any purchase filter
            // that was active.
            dgvPurchase.DataSource = organization.OperationPurchaseList;
        }

        /// <summary>
        /// Zeroes PostDAL only where it is negative; zero and positive values stay.
        /// </summary>
        private void tsmiNullMinusQuantityPost_Click(object sender, EventArgs e)
        {
            foreach (OperationProducer operProd in organization.OperationProducerList)
            {
                if (operProd.PostDAL < 0)
                {
                    operProd.PostDAL = 0;
                }
            }
            dgvOperations.Refresh();
        }

        /// <summary>
        /// Zeroes PrevDAL only where it is negative.
        /// </summary>
        private void tsmiNullMinusQuantityPrev_Click(object sender, EventArgs e)
        {
            foreach (OperationProducer operProd in organization.OperationProducerList)
            {
                if (operProd.PrevDAL < 0)
                {
                    operProd.PrevDAL = 0;
                }
            }
            dgvOperations.Refresh();
        }

        private void tsmiSendUtm_Click(object sender, EventArgs e)
        {
            if (!CheckConfiguration(out string utm))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(utm))
            {
                return;
            }

            OpenFileDialog openFileDlg = new OpenFileDialog();
            // Cancelling the file dialog sends nothing.
            if (openFileDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = openFileDlg.FileName;
            var client = new RestClient(utm + "/api/declaration");
            // A timeout of -1 makes the request wait without a time limit, so the form blocks
            // until the server answers.
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "multipart/form-data");
            request.AddFile("xml_file", fileName, null);
            IRestResponse response = client.Execute(request);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                AppLogs.MessageLog("Декларация отправлена успешно. Ответ ожидайте в УТМ", ELogStatus.Information, true);
                // The reply to the declaration itself arrives later in UTM, so its page is opened
                // for the user to follow.
                Process.Start(utm + "/app/services/declaration-submit");
            }
            else
            {
                // A failed response body is read as JSON. If the content is not JSON, the status
                // code is shown instead; if it deserializes to nothing, the method returns without
                // any message.
                AnswerUTM answer;
                try
                {
                    answer = JsonConvert.DeserializeObject<AnswerUTM>(response.Content);
                }
                catch (JsonException)
                {
                    AppLogs.MessageLog("Декларация не отправлена. Ответ УТМ: \n[" + response.StatusCode + "]", ELogStatus.Warning, true);
                    return;
                }
                if (answer == null)
                {
                    return;
                }
                AppLogs.MessageLog("Декларация не отправлена. Ответ УТМ: \n[" + answer.message + "]", ELogStatus.Warning, true);
            }
        }

        /// <summary>
        /// Resolves the UTM base address from the active UTM devices. With none, it warns, opens
        /// the device dictionary for setup and returns false, so the caller must be run again. With
        /// exactly one, that device is used without asking. With several, the user picks one in a
        /// dialog filtered to UTM devices. UTM is empty whenever false is returned.
        /// </summary>
        public bool CheckConfiguration(out string UTM)
        {
            // Where is lazy, so each later Any, Count and FirstOrDefault call filters
            // Devices_v2.AllDevices again.
            IEnumerable<Devices_v2> utmList = Devices_v2.AllDevices.Where(d => d.GroupID == EDeviceType.Utm && d.Status == true);
            UTM = string.Empty;
            if (utmList == null || utmList.Any() == false)
            {
                AppLogs.MessageLog("В программе не настроен ни один УТМ сервер или он отмечен выключенным, работа с ЕГАИС невозможна.", ELogStatus.Warning, true);
                using (FDictionaryDevices finfo = new FDictionaryDevices())
                {
                    finfo.ShowDialog(this);
                    return false;
                }
            }

            if (utmList.Count() == 1)
            {
                UTM = utmList.FirstOrDefault().IPPort;
                if (!UTM.Contains("http://"))
                {
                    UTM = "http://" + UTM;
                }
                return true;
            }

            FDictionaryDevices finfoUtm = new FDictionaryDevices(EDeviceType.Utm);
            if (finfoUtm.ShowDialog(this) == DialogResult.OK)
            {
                // Only a dialog closed with OK supplies an address; any other result returns
                // false.
                UTM = finfoUtm.selectedDevice.IPPort;
                if (!UTM.Contains("http://"))
                {
                    UTM = "http://" + UTM;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A right-click on the check button offers only the two UTM items, send and open.
        /// </summary>
        private void krbCheck_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                return;
            tsmiFilterProducer.Visible = false;
            tsmiFilterObject.Visible = false;
            tsmiFilterCodeAP.Visible = false;
            tsmiRemoveFilter.Visible = false;
            tsmiIsPrevQuantity.Visible = dgvOperations.Rows.Count == 0;
            tsmiRecolor.Visible = false;
            tsmiNullQuantityPrev.Visible = false;
            tsmiNullQuantityPost.Visible = false;
            tsmiLoadPrevQuantity.Visible = false;
            tsmiLoadSverka.Visible = false;
            tsmiNullMinusQuantityPost.Visible = false;
            tsmiNullMinusQuantityPrev.Visible = false;
            tsmiIsPrevQuantity.Visible = false;
            tsmiLoadDeclOtherObject.Visible = false;
            tsmiSendUtm.Visible = true;
            tsmiOpenUtm.Visible = true;
            cmsMenu.Show(Control.MousePosition);
        }

        /// <summary>
        /// Opens the UTM declaration-submit page without sending anything.
        /// </summary>
        private void tsmiOpenUtm_Click(object sender, EventArgs e)
        {
            if (!CheckConfiguration(out string utm))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(utm))
            {
                return;
            }

            Process.Start(utm + "/app/services/declaration-submit");
        }

        /// <summary>
        /// Switches to the check tab, the page whose Tag converts to 0. Convert.ToInt32 turns a
        /// null Tag into 0, so untagged pages match as well. If none matches, it returns with the
        /// info message already hidden.
        /// </summary>
        private void krbCheck_Click(object sender, EventArgs e)
        {
            lblInfoMsg.Visible = false;
            var TabCheck = tcMain.TabPages.Cast<TabPage>().Where(tb => Convert.ToInt32(tb.Tag) == 0);
            if (TabCheck.Count() == 0)
                return;

            tcMain.SelectedTab = TabCheck.First();
            IEnumerable<Control> btns = flpMenu.Controls.Cast<Control>().Where(btn => btn is KryptonButton);
            var firstBut = (KryptonButton)btns.First();
            // Every enabled menu button not tagged 0 is greyed, disabled ones keep their colours,
            // and krbCheck is then marked as the active step in lime green.
            foreach (KryptonButton btn in btns.Where(x => Convert.ToInt32(x.Tag) != 0 && x.Enabled == true))
            {
                ChangeColor(btn, Color.DarkGray, PaletteImageEffect.Light);
            }
            ChangeColor(krbCheck, Color.LimeGreen, PaletteImageEffect.Normal);
        }
    }
}
