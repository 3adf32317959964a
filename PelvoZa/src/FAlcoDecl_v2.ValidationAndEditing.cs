/*
 * Handles the form's checking of a loaded declaration file and its editing of partner and
 * operation lists. Validation fetches the file and its object and runs schema checks. Arithmetic
 * checks follow when the object is of the 08 or 07 schema type. The error list is then bound to a
 * grid, and selecting an error highlights its line in the XML editor. The hand-made button stores
 * the period settings and prepares the supplier and producer grids, then either builds the XML at
 * once or moves to the next tab. Grid edits and deletions act only in hand-made mode, and purchase
 * edits and deletions carry quantity changes into the matching producer operation's Op1DAL.
 */
namespace PelvoZa
{
    using FastColoredTextBoxNS;
    using LormeVan.BusinesLogic;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The FAlcoDecl_v2.
    /// </summary>
    public partial class FAlcoDecl_v2 : Form
    {
        /// <summary>
        /// Validates the file.
        /// </summary>
        private void ValidateFile()
        {
            // Detaches the handler from the current binding source, which is replaced further
            // down, so the old source no longer drives the error text.
            this.BsErr.CurrentChanged -= this.BsErr_CurrentChanged;

            object Value;
            string Path;
            // Fetches the declaration object and its file path; the object is later tested against
            // the 08 and 07 schema types.
            this.getFileDeclaration.GetFile(out Value, out Path);
            var result = MessageBox.Show("Запустить проверку целостности файла?", "TeltaRex Commerce", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result != DialogResult.OK)
            {
                return;
            }

            AppLogs.MessageLog("Запущена проверка целостности файла XML", showMessage: false);
            // Schema errors are collected into listErrValidate by reference; the argument is
            // dynamic, so the overload is chosen from the object's runtime type.
            this.getError.XmlValidate_v2(Path, (dynamic)Value, ref this.listErrValidate);

            // Arithmetic checks run per schema type; an object of neither type gets only the
            // schema check above.
            Schems08.Файл resDecl = Value as Schems08.Файл;
            if (resDecl != null)
            {
                this.getError.GetMath08_v2(resDecl, ref this.listErrValidate);
            }

            Schems07.Файл resDecl07 = Value as Schems07.Файл;
            if (resDecl07 != null)
            {
                this.getError.GetMath07_v2(resDecl07, ref this.listErrValidate);
            }

            // Loads the file into the editor in code page 1251 so that error rows can be
            // highlighted there by line.
            this.fctbXML.OpenFile(Path, Encoding.GetEncoding(1251));

            // A new binding source is built, and the handler is attached before DataSource is set
            // so position changes raised by the new binding reach it.
            this.BsErr = new BindingSource();
            this.BsErr.CurrentChanged += new EventHandler(this.BsErr_CurrentChanged);

            this.BsErr.DataSource = this.listErrValidate;

            this.dgvErrors.DataSource = this.BsErr;

            // An empty list is reported to the user; otherwise each error is only written to the
            // log, without a message.
            if (this.BsErr.Count == 0)
            {
                AppLogs.MessageLog("Ошибок не обнаружено!", showMessage: true);
            }
            else
            {
                foreach (ErrorsValidate item in this.listErrValidate)
                {
                    AppLogs.MessageLog($"Проверка файла. Обнаружена ошибка: \n{item.Error}", showMessage: false);
                }
            }
        }

        /// <summary>
        /// Shows msg in the info label: errors in bold red at 14 points, other text in regular
        /// black at 7.8 points; a new Font is built on each call.
        /// </summary>
        private void GetInfoMsg(string msg, bool isError)
        {
            var fontStyle = isError ? FontStyle.Bold : FontStyle.Regular;
            var fontColor = isError ? Color.Red : Color.Black;
            var fontSize = isError ? 14f : 07.8f;

            this.lblInfoMsg.Text = msg;
            this.lblInfoMsg.ForeColor = fontColor;
            this.lblInfoMsg.Font = new Font("Century Gothic", fontSize, fontStyle);
            this.lblInfoMsg.Visible = true;
        }

        /// <summary>
        /// Shows the text of the selected error and selects its line in the XML.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void BsErr_CurrentChanged(object sender, EventArgs e)
        {
            // Current is null when the bound list is empty, so there is nothing to show.
            if (this.BsErr.Current == null)
            {
                return;
            }

            var current = (ErrorsValidate)this.BsErr.Current;

            // GetErr turns the stored error into the text shown in tbErrorText.
            this.getError.GetErr(current.Error, out string ErrorText);

            this.tbErrorText.Text = ErrorText;

            // A RowNumber of -1 marks an error with no line in the file, so only its text is
            // shown.
            if (current.RowNumber == -1)
            {
                return;
            }

            int rowNumber = current.RowNumber - 1;

            // Without loaded text there is no line to select.
            if (string.IsNullOrWhiteSpace(this.fctbXML.Text))
            {
                return;
            }

            //Делаем выделение
            this.fctbXML.Selection = new Range(this.fctbXML, 0, rowNumber, this.fctbXML.TextLength, rowNumber);

            //прокручиваем, чтоб было видно выделенную область
            this.fctbXML.DoSelectionVisible();
        }

        /// <summary>
        /// The btnHandMade_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void btnHandMade_Click(object sender, EventArgs e)
        {
            // Builds the settings string from the declaration type index, the quarter and the year
            // text; type index 2 with quarter index 0 gives "2^1^" followed by the year, since the
            // quarter index is shifted by one.
            this.organization.strSettings = string.Join("^", CbDeclarationType.SelectedIndex.ToString(), (cbKvartal.SelectedIndex + 1).ToString(), this.cbYear.Text.ToString());

            // Hand-made mode is what the grid edit and delete handlers below check before acting.
            this.organization.isHandMade = true;

            this.GetSettingsText(this.organization.strSettings, out string StringSetText);

            this.krbSettings.Values.ExtraText = StringSetText;
            this.krbSettings.Refresh();

            // Persists the same settings string under the AlkoDeklSettings key.
            Configuration_v2.AddUpdate("AlkoDeklSettings", this.organization.strSettings);

            this.organization.isNullDecl = this.chbNullDecl.Checked;
            this.organization.isKorrekt = this.chbKorrekt.Checked;
            // A correction number is kept only while the correction box is checked; otherwise it
            // is set to empty.
            this.organization.korrektNumber = this.chbKorrekt.Checked ? this.tbCorrectionNumber.Text : string.Empty;
            this.GetFileName();

            // Existing partners are kept unless the user agrees, in which case both lists are
            // replaced with new empty ones.
            if (this.organization.SupplierList.Any() || this.organization.ProducerList.Any())
            {
                var rez = MessageBox.Show("В списке поставщиков (покупателей) или производителей имеются записи. Хотите их очистить?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (rez == DialogResult.Yes)
                {
                    this.organization.SupplierList = new TeltaRexBindingList<Partner_v3>();
                    this.organization.ProducerList = new TeltaRexBindingList<Partner_v3>();
                }
            }

            // Declaration type index 3 relabels the supplier grid and its menu item for buyers;
            // the data stays in SupplierList either way.
            if (CbDeclarationType.SelectedIndex != 3)
            {
                this.lblSuppliers.Text = "Поставщики";
                this.dgvSuppliers.Columns["PartnerName"].HeaderText = "Поставщик";
                this.tsmiAddSupplier.Text = "Добавить поставщика";
            }
            else
            {
                this.lblSuppliers.Text = "Покупатели";
                this.dgvSuppliers.Columns["PartnerName"].HeaderText = "Покупатель";
                this.tsmiAddSupplier.Text = "Добавить покупателя";
            }

            // With column generation off, the grids show only their predefined columns, such as
            // PartnerName.
            this.dgvSuppliers.AutoGenerateColumns = false;
            this.dgvSuppliers.DataSource = this.organization.SupplierList;

            this.dgvProducers.AutoGenerateColumns = false;
            this.dgvProducers.DataSource = this.organization.ProducerList;

            //если декларация нулевая то сразу формируем файл
            if (this.organization.isNullDecl)
            {
                this.CreateXML();
                return;
            }

            // Each tab's Tag holds its position, and oldIndex + 1 is passed on, so tag 2 leads to
            // 3; at tag 5 the method stops and the tab stays.
            var oldIndex = Convert.ToInt32(this.tcMain.SelectedTab.Tag);
            if (oldIndex == 5)
            {
                return;
            }

            this.SelectTabAndButton(oldIndex + 1);
        }

        private void btnPlusOpProducer_Click(object sender, EventArgs e)
        {
            // The new operation is flagged isChanged before the dialog fills it.
            var opProd = new OperationProducer { isChanged = true };
            // Passes the indices kept from the last accepted dialog; the ones the dialog ends with
            // are stored below for the next call.
            var fAddOpProd = new FAddOpProducer(opProd, this.organization, this.indexObjectProdOp, this.indexProducerProdOp, this.indexCodeAPProdOp);

            if (fAddOpProd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Runs only after OK, so a cancelled dialog leaves the list and the remembered indices
            // unchanged.
            this.organization.OperationProducerList.Add(opProd);

            this.indexObjectProdOp = fAddOpProd.indexObject;
            this.indexProducerProdOp = fAddOpProd.indexProducer;
            this.indexCodeAPProdOp = fAddOpProd.indexCodeAP;
        }

        private void btnPlusOpSupplier_Click(object sender, EventArgs e)
        {
            // Defaults the purchase date to the current time; the dialog fills in the rest.
            var opPurch = new OperationPurchase { PurcDate = DateTime.Now };
            var fAddOpPurch = new FAddOpSupplier(opPurch, this.organization, this.indexObject, this.indexSupplier, this.indexProducer, this.indexCodeAP);

            if (fAddOpPurch.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.organization.OperationPurchaseList.Add(opPurch);

            var OldOperProd = this.organization.OperationPurchaseList.FirstOrDefault(x => x.PurchID == opPurch.PurchID && x.CodeAP == opPurch.CodeAP && x.ObID == opPurch.ObID);

            // Remembers the dialog's selections so the next added purchase starts from them.
            this.indexObject = fAddOpPurch.indexObject;
            this.indexSupplier = fAddOpPurch.indexSupplier;
            this.indexProducer = fAddOpPurch.indexProducer;
            this.indexCodeAP = fAddOpPurch.indexCodeAP;

            if (OldOperProd == null)
            {
                var opRoducer = new OperationPurchase
                {
                    PurchID = opPurch.PurchID,
                    PurchName = opPurch.PurchName,
                    PurchINN = opPurch.PurchINN,
                    PurchKPP = opPurch.PurchKPP,
                    CodeAP = opPurch.CodeAP,
                    ObID = opPurch.ObID,
                    ObDisplayName = opPurch.ObDisplayName,
                    ProdID = opPurch.ProdID,
                    ProdINN = opPurch.ProdINN,
                    ProdKPP = opPurch.ProdKPP,
                    ProdName = opPurch.ProdName
                };

                this.organization.OperationPurchaseList.Add(opRoducer);
            }
            else
            {
                this.dgvPurchase.Refresh();
            }
        }

        private void tsmiAddSupplier_Click(object sender, EventArgs e)
        {
            // The dialog edits the new partner; only on OK does it get an ID and join the list.
            var newPartner = new Partner_v3();

            var fAddPartner = new FAddSupplierProducer(newPartner);
            if (fAddPartner.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The ID is the prefix "11" joined with the current count, so the third supplier,
            // added at count 2, gets 112. If that ID is already taken, as after a deletion, the
            // number is raised until the ID is free.
            // Once the count has ten or more digits, the resulting text overflows Int32 and
            // Convert throws.
            int supplierNumber = this.organization.SupplierList.Count;
            while (this.organization.SupplierList.Any(x => x.ID == Convert.ToInt32($"11{supplierNumber}")))
            {
                supplierNumber++;
            }

            fAddPartner.partner.ID = Convert.ToInt32($"11{supplierNumber}");

            this.organization.SupplierList.Add(fAddPartner.partner);
        }

        private void tsmiAddProducer_Click(object sender, EventArgs e)
        {
            var newProducer = new Partner_v3();

            var fAddProducer = new FAddSupplierProducer(newProducer);
            if (fAddProducer.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Same scheme as for suppliers with prefix "22": with producers 220 and 222 left after
            // a deletion, the count 2 gives 222, which is taken, so 223 is used.
            int producerNumber = this.organization.ProducerList.Count;
            while (this.organization.ProducerList.Any(x => x.ID == Convert.ToInt32($"22{producerNumber}")))
            {
                producerNumber++;
            }

            fAddProducer.partner.ID = Convert.ToInt32($"22{producerNumber}");

            this.organization.ProducerList.Add(fAddProducer.partner);
        }

        private void tsmiAddInFile_Click(object sender, EventArgs e)
        {
            // Delegates to GetProducers with the whole organization.
            this.getFileDeclaration.GetProducers(this.organization);
        }

        private void dgvSuppliers_KeyDown(object sender, KeyEventArgs e)
        {
            // Deletion needs hand-made mode, the Delete key and a confirmation, checked in that
            // order.
            if (!this.organization.isHandMade)
            {
                return;
            }

            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            if (MessageBox.Show("Вы действительно хотите удалить выбранного поставщика?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            var selectedCell = this.dgvSuppliers.SelectedRows;
            if (selectedCell == null || selectedCell.Count == 0)
            {
                return;
            }

            // The grid is bound to SupplierList, so the first selected row's index is used as the
            // list index.
            int index = selectedCell[0].Index;

            this.organization.SupplierList.RemoveAt(index);
        }

        private void dgvProducers_KeyDown(object sender, KeyEventArgs e)
        {
            if (!this.organization.isHandMade)
            {
                return;
            }

            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            if (MessageBox.Show("Вы действительно хотите удалить выбранного производителя?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            var selectedCell = this.dgvProducers.SelectedRows;
            if (selectedCell == null || selectedCell.Count == 0)
            {
                return;
            }

            // As with suppliers, the grid row index is used directly as the ProducerList index.
            int index = selectedCell[0].Index;

            this.organization.ProducerList.RemoveAt(index);
        }

        private void dgvSuppliers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.organization.isHandMade)
            {
                return;
            }

            var selectedCell = this.dgvSuppliers.SelectedRows;
            if (selectedCell == null || selectedCell.Count == 0)
            {
                return;
            }

            int index = selectedCell[0].Index;

            // The list's own partner object is passed to the dialog, and the dialog's result is
            // not checked.
            var fAddPartner = new FAddSupplierProducer(this.organization.SupplierList[index]);
            fAddPartner.ShowDialog();
        }

        private void dgvPurchase_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.organization.isHandMade)
            {
                return;
            }

            var selectedCell = this.dgvPurchase.SelectedRows;
            if (selectedCell == null || selectedCell.Count == 0)
            {
                return;
            }

            int index = selectedCell[0].Index;

            var opPurch = this.organization.OperationPurchaseList[index];
            // Keeps the quantity from before editing so that only the change is passed on
            // afterwards.
            var oldOp1DAL = opPurch.Quantity;

            // Zero indices with isUpdate open the dialog on the existing purchase instead of a new
            // one.
            var fAddOpPurch = new FAddOpSupplier(opPurch, this.organization, 0, 0, 0, 0, isUpdate: true);
            if (fAddOpPurch.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The producer operation is matched by producer ID, product code and object ID.
            var opProducer = this.organization.OperationProducerList.FirstOrDefault(x => x.PID == opPurch.ProdID && x.CodeAP == opPurch.CodeAP && x.ObID == opPurch.ObID);
            if (opProducer != null)
            {
                // Only the difference is applied: a quantity changed from 10 to 12 adds 2 to
                // Op1DAL, and one changed from 10 to 7 subtracts 3.
                var NewOp1DAL = opPurch.Quantity - oldOp1DAL;

                opProducer.Op1DAL += NewOp1DAL;
                this.dgvOperations.Refresh();
            }

            // Writes the edited object back into its slot in the list.
            this.organization.OperationPurchaseList[index] = opPurch;
        }

        private void dgvProducers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.organization.isHandMade)
            {
                return;
            }

            var selectedcell = this.dgvProducers.SelectedRows;
            if (selectedcell == null || selectedcell.Count == 0)
            {
                return;
            }

            int nomerRows = selectedcell[0].Index;

            // The list's own producer object goes to the dialog, and its result is not checked.
            var fAddPartner = new FAddSupplierProducer(this.organization.ProducerList[nomerRows]);
            fAddPartner.ShowDialog();
        }

        private void dgvOperations_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.organization.isHandMade)
            {
                return;
            }

            var selectedCell = this.dgvOperations.SelectedRows;
            if (selectedCell == null || selectedCell.Count == 0)
            {
                return;
            }

            int index = selectedCell[0].Index;

            var opProd = this.organization.OperationProducerList[index];
            // Opens the existing producer operation for editing with zero indices and isUpdate.
            var opAddProd = new FAddOpProducer(opProd, this.organization, 0, 0, 0, isUpdate: true);
            if (opAddProd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.organization.OperationProducerList[index] = opProd;
        }

        private void dgvOperations_KeyDown(object sender, KeyEventArgs e)
        {
            if (!this.organization.isHandMade)
            {
                return;
            }

            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            if (MessageBox.Show("Вы действительно хотите удалить выбранную строку?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            var selectedCell = this.dgvOperations.SelectedRows;
            if (selectedCell == null || selectedCell.Count == 0)
            {
                return;
            }

            int index = selectedCell[0].Index;

            // Removing a producer operation leaves the purchases matched to it untouched.
            this.organization.OperationProducerList.RemoveAt(index);
        }

        private void dgvPurchase_KeyDown(object sender, KeyEventArgs e)
        {
            if (!this.organization.isHandMade)
            {
                return;
            }

            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            if (MessageBox.Show("Вы действительно хотите удалить выбранную строку?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            var selectedCell = this.dgvPurchase.SelectedRows;
            if (selectedCell == null || selectedCell.Count == 0)
            {
                return;
            }

            int index = selectedCell[0].Index;

            var opPurch = this.organization.OperationPurchaseList[index];
            // Before the purchase is removed, its quantity is taken back from the matching
            // producer operation: an Op1DAL of 15 less a purchase of 4 leaves 11. With no match,
            // only the purchase is removed.
            var oldOperProd = this.organization.OperationProducerList.FirstOrDefault(x => x.PID == opPurch.ProdID && x.CodeAP == opPurch.CodeAP && x.ObID == opPurch.ObID);

            if (oldOperProd != null)
            {
                oldOperProd.Op1DAL -= opPurch.Quantity;
                this.dgvOperations.Refresh();
            }

            this.organization.OperationPurchaseList.RemoveAt(index);
        }

        private void CbDeclarationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnHadeMadeVisible();
        }

        private void btnHadeMadeVisible()
        {
            // The button shows only on the settings tab, for a declaration type other than index 0
            // and when the null-declaration box is unchecked.
            this.btnHandMade.Visible = this.tcMain.SelectedTab == this.tpSettings && this.CbDeclarationType.SelectedIndex != 0 && this.chbNullDecl.Checked == false;
        }

        private void chbEditPeriod_CheckedChanged(object sender, EventArgs e)
        {
            // Both period dates can be changed only while the box is checked.
            this.dtpStartDate.Enabled = this.chbEditPeriod.Checked;
            this.dtpEndDate.Enabled = this.chbEditPeriod.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal, before the base form releases its
            // own resources.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
