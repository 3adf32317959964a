/*
 * Builds label print jobs from the checked rows of the dictionary grid, and handles the form's
 * searching, group picking, document-range loading, grid input checks and saved state. PrintLabel
 * filters bsDictionary down to checked rows. It clones each matching good from the TeltaRexData
 * catalogue, gives it the row's price and attribute, repeats it according to the quantity mode,
 * and passes the list with the chosen organization to a FastReport template taken from
 * bsTemplates. The search, group and range handlers add rows to bsDictionary through
 * AddDictionary, choosing goods, partners or users by the SelectedMethod tab name. Serializing and
 * Deserializing store the range, operation type, organization, quantity mode and template position
 * under the form's Name, and SaveState runs them on closing after writing any changed
 * default-template settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.UI;

namespace LormeVan.TeltaRex.Modules.LabelManager
{
    public partial class FLabelManager : Form
    {
        private void PrintLabel()
        {
            try
            {
                // Narrows the binding source to checked rows, so the loop below only sees those.
                // Every way out of this method (the partner and user branches, the empty-data
                // check, the normal end and the catch) calls RemoveFilter, so the grid shows all
                // rows again afterwards.
                bsDictionary.Filter = string.Format("IsCheck = {0}", true);

                // These are reset first so that a range from an earlier goods-in-operations print
                // does not carry over into other modes; only that case below fills them again.
                labels.StartDocNumber = 0;
                labels.EndDocNumber   = 0;
                labels.TypeOperation  = 0;
                labels.ObjectOperation = 0;

                PrintData printData = new PrintData();
                switch (SelectedMethod)
                {
                    case "tpGoodsInOperations":
                        // On non-numeric text TryParse writes 0 into the field, so an empty range
                        // box gives document number 0.
                        int.TryParse(tbRangeMin.Text, out labels.StartDocNumber);
                        int.TryParse(tbRangeMax.Text, out labels.EndDocNumber);
                        // Unboxing SelectedValue throws if nothing is selected; the outer catch
                        // logs that failure.
                        labels.TypeOperation  = (int)cbTypeOperation.SelectedValue;
                        labels.ObjectOperation = (int)cbObjects.SelectedValue;
                        break;
                    case "tpSelectedPartners":
                        PrintPartners();
                        bsDictionary.RemoveFilter();
                        return;
                    case "tpSelectedUsers":
                        bsDictionary.RemoveFilter();
                        PrintUsers();
                        return;
                }


                foreach (DataRowView row in bsDictionary)
                {
                    int goodId;
                    bool isCheck;
                    // IsCheck is read again from the row, and a row whose ID does not parse as an
                    // int is skipped along with unchecked ones.
                    bool.TryParse(row["IsCheck"].ToString(), out isCheck);

                    if (int.TryParse(row["ID"].ToString(), out goodId) && isCheck)
                    {
                        // The good is deep-cloned because PriceOut, Properties, Alcohols and
                        // Attributes are overwritten below. Changing the shared instance in
                        // TeltaRexData.Goods would alter the cached catalogue for the rest of the
                        // session.
                        Good_v3 good =
                            Serializing_v2.GetDeepClone(
                                TeltaRexData.Goods.FirstOrDefault(g => g.ID == goodId));

                        // The clone is null when the row's ID is no longer in the catalogue, and
                        // such rows add no labels.
                        if (good != null)
                        {
                            // Properties are only loaded from TeltaRexData.GoodProperties when the
                            // good has none. They are cloned so that the label copy does not hold
                            // the shared property objects.
                            if (good.Properties == null ||
                                !(good.Properties.Any()))
                            {
                                good.Properties = Serializing_v2.GetDeepClone(
                                    TeltaRexData.GoodProperties.Where(g => g.GoodID == good.ID).ToList());
                            }

                            // ToList builds a new list, but it holds the same alcohol entries that
                            // TeltaRexData.Alcohols holds. The list is never null here, only
                            // possibly empty.
                            good.Alcohols = TeltaRexData.Alcohols.Where(a => a.GoodID == good.ID).ToList();
                            // With no alcohol records the existing Capacity stays. Otherwise the
                            // first record's Capacity is used as a string; for example, records
                            // with capacities 0.5 and 0.7 give "0.5".
                            good.Property.Capacity = good.Alcohols?.Count == 0
                                ? good.Property.Capacity
                                : good.Alcohols.First().Capacity.ToString();
                            good.isOtherPrice = true;

                            // The grid's price replaces the catalogue price on the clone.
                            // Convert.ToDecimal throws on a DBNull cell, and the catch below
                            // handles that.
                            good.PriceOut = Convert.ToDecimal(row["PriceOut"]);

                            // The combo index is cast straight to the enum. The Quantity and
                            // ForPrint values share the counted branch, and every other value,
                            // including -1 with no selection, falls to default, which gives one
                            // label per row.
                            ETypeQuantityPrint etOut =
                                (ETypeQuantityPrint)cbQuantityLabels.SelectedIndex;
                            switch (etOut)
                            {
                                case LormeVan.BusinesLogic.ETypeQuantityPrint.Quantity:
                                case LormeVan.BusinesLogic.ETypeQuantityPrint.ForPrint:
                                    {
                                        // Index 1 reads the user-edited ForPrint column, which
                                        // cbQuantityLabels_SelectionChangeCommitted shows only at
                                        // that index; any other index uses the Quantity column.
                                        // For example, with index 1 and ForPrint 3 the good is
                                        // added three times.
                                        int count = cbQuantityLabels.SelectedIndex == 1
                                            ? Convert.ToInt32(row["ForPrint"])
                                            : Convert.ToInt32(row["Quantity"]);

                                        // A zero count prints nothing for the row, and a negative
                                        // count does the same because the loop below never runs.
                                        if (count != 0)
                                        {
                                            if (isGoodsAttributes)
                                            {
                                                // Clearing and then adding leaves exactly one
                                                // attribute on the label copy: the one named by the
                                                // row's AttributeID for this good.
                                                good.Attributes?.Clear();
                                                good.Attributes = good.Attributes == null
                                                    ? new List<GoodAttribute_v3>()
                                                    : good.Attributes;

                                                int attributeId = Convert.ToInt32(row["AttributeID"]);
                                                good.Attributes.Add(Serializing_v2.GetDeepClone(
                                                    TeltaRexData.Attributes.FirstOrDefault(a =>
                                                        a.GoodID == good.ID && a.ID == attributeId)));
                                            }

                                            // The same clone reference is added count times, so
                                            // all copies of the label share one object.
                                            for (int labelIndex = 0; labelIndex < count; labelIndex++)
                                            {
                                                printData.Goods.Add(good);
                                            }
                                        }
                                        break;
                                    }
                                // In any other quantity mode each checked row yields a single
                                // label.
                                default:
                                    {
                                        if (isGoodsAttributes)
                                        {
                                            good.Attributes?.Clear();
                                            good.Attributes = good.Attributes == null
                                                ? new List<GoodAttribute_v3>()
                                                : good.Attributes;

                                            int attributeId = Convert.ToInt32(row["AttributeID"]);
                                            good.Attributes.Add(Serializing_v2.GetDeepClone(
                                                TeltaRexData.Attributes.FirstOrDefault(a =>
                                                    a.GoodID == good.ID && a.ID == attributeId)));

                                            // Each attribute's Quantity is forced to 1, so the
                                            // label does not carry the stored attribute quantity
                                            // in this mode.
                                            foreach (GoodAttribute_v3 goodAttribute in good.Attributes)
                                            {
                                                goodAttribute.Quantity = 1;
                                            }

                                            printData.Goods.Add(good);
                                        }
                                        else
                                        {
                                            printData.Goods.Add(good);
                                        }

                                        break;
                                    }
                            }
                        }
                    }
                }

                // This method itself only adds to Goods, since the partner and user tabs return
                // before this point; the check stops an empty template from opening.
                if (printData.Goods.Count == 0 && printData.Users.Count == 0 && printData.Partners.Count == 0)
                {
                    AppLogs.MessageLog(Lang.НетДанныхДляПечатиПроверьтеДобавленныеДанныеИФильтрыКНим,
                        ELogStatus.Error, true);
                    bsDictionary.RemoveFilter();
                    return;
                }

                // The preview is shown modally, so the report is disposed only after the user
                // closes it.
                using (FastReport.Report report = new FastReport.Report())
                {
                    // The template path comes from the FilePath column of the current template
                    // row. With no current template the cast or indexer throws and the catch logs
                    // it.
                    report.Load(((DataRowView)bsTemplates.Current).Row["FilePath"].ToString());
                    // The names given to RegisterData are the data source names the template
                    // refers to, so they have to match what the template expects.
                    report.RegisterData(printData.Goods, "Goods_v2");
                    
                    //Organizations
                    Organization_v3 org =
                        TeltaRexData.Organizations.FirstOrDefault(o => o.ID == ((int)cbOrganization.SelectedValue));
                    // The organization is looked up by the combo's value and added even when the
                    // lookup found nothing.
                    printData.Organizations.Add(org);
                    report.RegisterData(printData.Organizations, "Organizations_v2");

                    PrintData.PreparingFastReport(report);
                    // With this set, printing from the preview asks for printer settings first.
                    report.PrintSettings.ShowDialog = true;
                    report.Show(true, this);
                }

                bsDictionary.RemoveFilter();
            }
            catch (Exception exc)
            {
                // The filter is removed before logging so the grid shows every row again even
                // after a failure.
                bsDictionary.RemoveFilter();
                // An exception message containing "(Parameter)" is treated as a template that
                // lacks data it needs, and the user gets the designer-editing message. Any other
                // exception is logged with empty text.
                if (exc.Message.Contains("(Parameter)"))
                {
                    LormeVan.BusinesLogic.AppLogs.MessageLog(exc,
                        Lang.ДляДаннойЭтикеткиНетВсехНеобходимыхДанныхИлиЭтикеткаСодержитОшибкиПечатьНеВозможнаВыМожетеОтредактироватьЭтикетуЧерезДизайнер,
                        LormeVan.BusinesLogic.ELogStatus.Error, true, false);
                }
                else
                {
                    LormeVan.BusinesLogic.AppLogs.MessageLog(exc, "", LormeVan.BusinesLogic.ELogStatus.Error,
                        false, true);
                }

            }
        }
        
        #region Save/Load

        private void Serializing()
        {
            try
            {
                // Unparseable range text is saved as 0, and Deserializing writes it back as "0".
                int startDoc, endDoc;
                int.TryParse(tbRangeMin.Text, out startDoc);
                int.TryParse(tbRangeMax.Text, out endDoc);

                SerializationData saveData = new SerializationData();
                // LastLabel takes bsTemplates.Position, which is -1 when the template list is
                // empty.
                saveData.FormLabelManager = new FormLabelManager
                {
                    LastLabel = bsTemplates.Position,
                    TypeQuantityPrint = cbQuantityLabels.SelectedIndex,
                    StartDocNumber = startDoc,
                    EndDocNumber = endDoc,
                    OperationType = (int)cbTypeOperation.SelectedValue,
                    OrganizationID = (int)cbOrganization.SelectedValue
                };

                // The form's Name is the key, and Deserializing reads back with the same key.
                LormeVan.BusinesLogic.Serializing_v2.Save(this.Name, saveData);
            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown, so a failed save does not stop the form from
                // closing through SaveState.
                LormeVan.BusinesLogic.AppLogs.MessageLog(exc, "Method [FLabelManager.Serializing]",
                    LormeVan.BusinesLogic.ELogStatus.Error, false, true);
            }
        }
        
        private void Deserializing()
        {
            try
            {
                SerializationData loadData;
                bool res = LormeVan.BusinesLogic.Serializing_v2.Load(this.Name, out loadData);
                // When nothing was saved yet, the controls keep their designer values.
                if (!res) return;

                // A saved position past the end of the current template list falls back to the
                // first row, or to -1 with no templates. For example, saved 5 with 3 templates
                // gives 0. The value only goes into LastLabel here.
                if (loadData.FormLabelManager.LastLabel <= bsTemplates.Count - 1)
                {
                    LastLabel = loadData.FormLabelManager.LastLabel;
                }
                else
                {
                    LastLabel = bsTemplates.Count == 0 ? -1 : 0;
                }

                // An index that is too large for the current combo items resets to the first
                // entry.
                cbQuantityLabels.SelectedIndex = loadData.FormLabelManager.TypeQuantityPrint >= cbQuantityLabels.Items.Count
                    ? 0
                    : loadData.FormLabelManager.TypeQuantityPrint;

                tbRangeMin.Text = loadData.FormLabelManager.StartDocNumber.ToString();
                tbRangeMax.Text = loadData.FormLabelManager.EndDocNumber.ToString();
                cbTypeOperation.SelectedValue = loadData.FormLabelManager.OperationType;
                cbOrganization.SelectedValue = loadData.FormLabelManager.OrganizationID;
            }
            catch (Exception exc)
            {
                LormeVan.BusinesLogic.AppLogs.MessageLog(exc, "Method [FLabelManager.Deserializing]",
                    LormeVan.BusinesLogic.ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Сохранение состояния вкладки.
        /// </summary>
        private void SaveState()
        {
            // Each of the four default-template settings is written only when it differs from the
            // cached value, and the cache is updated with it so a second call writes nothing.
            // Setting.Save runs once, and only if something changed.
            bool isSave = false;
            if (CurrentSettings_v2.LabelDefault != LabelDefault)
            {
                CurrentSettings_v2.SetSetting("LabelDefault", LabelDefault);
                CurrentSettings_v2.LabelDefault = LabelDefault;
                isSave                          = true;
            }
            if (CurrentSettings_v2.PriceTagDefault != PriceTagDefault)
            {
                CurrentSettings_v2.SetSetting("PriceTagDefault", PriceTagDefault);
                CurrentSettings_v2.PriceTagDefault = PriceTagDefault;
                isSave                          = true;
            }
            if (CurrentSettings_v2.AttributeLabelDefault != AttributeLabelDefault)
            {
                CurrentSettings_v2.SetSetting("AttributeLabelDefault", AttributeLabelDefault);
                CurrentSettings_v2.AttributeLabelDefault = AttributeLabelDefault;
                isSave                          = true;
            }
            if (CurrentSettings_v2.AttributePriceTagDefault != AttributePriceTagDefault)
            {
                CurrentSettings_v2.SetSetting("AttributePriceTagDefault", AttributePriceTagDefault);
                CurrentSettings_v2.AttributePriceTagDefault = AttributePriceTagDefault;
                isSave                          = true;
            }
            if (isSave)
                Setting.Save();
            // Form state is saved on every call, whether or not any defaults changed.
            Serializing();
        }

        private void FLabelManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close reason, so settings and form state are saved even when Windows
            // shuts the form.
            SaveState();
            ApplicationLog.AddRecord(string.Concat("Закрыт модуль [", this.Text, "]"), ELogStatus.Error);
        }

        #endregion

        private void btnLeftAction_Click(object sender, EventArgs e)
        {
            MoveBackTab();
        }
        
        private void OpenGroupUsers()
        {
            string[] groups;
            using (FDictionaryGroups fGroups = new FDictionaryGroups(ECodeDataType.Users))
            {
                // Cancelling the group picker leaves the list unchanged.
                if (fGroups.ShowDialog(this) != DialogResult.OK) return;
                // GroupsID is a comma-separated list compared by exact string against
                // GroupID.ToString(), with no trimming, so an entry such as " 4" would not match
                // group 4.
                groups = fGroups.GroupsID.Split(',');
            }

            if (groups == null || groups.Length == 0) return;
            // Only users with Status 1 are added here; OpenGroups adds users without a status
            // check.
            foreach (User_v3 user in TeltaRexData.Users.Where(u => u.Status == 1))
            {
                if (groups.Any(g => g == user.GroupID.ToString()))
                {
                    AddDictionary(user);
                }
            }
        }
        private void OpenGroupPartners()
        {
            string[] groups;
            using (FDictionaryGroups fGroups = new FDictionaryGroups(ECodeDataType.Partners))
            {
                if (fGroups.ShowDialog(this) != DialogResult.OK) return;
                groups = fGroups.GroupsID.Split(',');
            }

            if (groups == null || groups.Length == 0) return;
            // Only partners with Status 1 are added, like OpenGroupUsers.
            foreach (Partner_v3 partner in TeltaRexData.Partners.Where(u => u.Status == 1))
            {
                if (groups.Any(g => g == partner.GroupID.ToString()))
                {
                    AddDictionary(partner);
                }
            }
        }

        /// <summary>
        /// btnGroups_Click calls this without an argument, so from there only the Goods branch
        /// runs.
        /// </summary>
        private void OpenGroups(ECodeDataType eCodeDataType = ECodeDataType.Goods)
        {
            string[] groups;
            using (FDictionaryGroups fGroups = new FDictionaryGroups(eCodeDataType))
            {
                if (fGroups.ShowDialog(this) != DialogResult.OK) return;
                groups = fGroups.GroupsID.Split(',');
            }

            switch (eCodeDataType)
            {
                case ECodeDataType.Goods:
                    {
                        // Goods from every chosen group are added whatever their Status.
                        List<Good_v3> localGoods =
                            TeltaRexData.Goods.Where(g => groups.Any(gr => gr == g.GroupID.ToString())).ToList();

                        foreach (Good_v3 good in localGoods)
                        {
                            AddDictionary(good);
                        }
                        break;
                    }
                case ECodeDataType.Partners:
                    {
                        List<Partner_v3> localGoods = TeltaRexData.Partners
                            .Where(g => groups.Any(gr => gr == g.GroupID.ToString())).ToList();

                        foreach (Partner_v3 partner in localGoods)
                        {
                            AddDictionary(partner);
                        }
                        break;
                    }
                case ECodeDataType.Users:
                    {
                        List<User_v3> localGoods = TeltaRexData.Users
                            .Where(g => groups.Any(gr => gr == g.GroupID.ToString())).ToList();
                        foreach (User_v3 user in localGoods)
                        {
                            AddDictionary(user);
                        }
                        break;
                    }
            }

            // Commits any pending edit on the binding source after all rows have been added.
            bsDictionary.EndEdit();
        }

        private void btnGroups_Click(object sender, EventArgs e)
        {
            // The tab name picks which group picker opens; every tab other than partners and users
            // is treated as goods.
            switch (SelectedMethod)
            {
                case "tpSelectedPartners":
                    OpenGroupPartners();
                    break;
                case "tpSelectedUsers":
                    OpenGroupUsers();
                    break;
                default:
                    OpenGroups();
                    break;
            }
        }

        private void btnLoadGoodsDocuments_Click(object sender, EventArgs e)
        {
            try
            {
                int startDoc, endDoc;
                // Unparseable range text becomes 0, as in PrintLabel.
                int.TryParse(tbRangeMin.Text, out startDoc);
                int.TryParse(tbRangeMax.Text, out endDoc);

                ((DataTable)bsDictionary.DataSource).Rows.Clear();
                DataTable tableGoods = Operations.GetGoodsInOperations(startDoc, endDoc,
                    (int)cbTypeOperation.SelectedValue, (int)cbObjects.SelectedValue);

                if (tableGoods == null || tableGoods.Rows.Count == 0) return;

                foreach (DataRow row in tableGoods.Rows)
                {
                    // The row's ID is converted inside the lambda for every catalogue entry it
                    // compares. A good missing from the catalogue gives null, which is passed on
                    // as it is.
                    Good_v3 good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == Convert.ToInt32(row["ID"]));
                    // Quantity and PriceOut come from the operation rows, not from the catalogue.
                    AddDictionary(good, Convert.ToDecimal(row["Quantity"]), Convert.ToDecimal(row["PriceOut"]));

                    bsDictionary.EndEdit();
                }
            }
            catch (Exception exc)
            {
                AppLogs.MessageLog(exc, string.Format(Lang.ВозниклаПроблемаПриЗагрузкеТоваровИзОперацииВ, this.Text),
                    ELogStatus.Error, false, true);
            }
        }

        private void tcMain_Layout(object sender, LayoutEventArgs e)
        {
            // The saved template position is applied on layout because the template binding may
            // not be ready when Deserializing runs. It waits for a layout in which the grid shows rows:
            // before that, Mono's DataGridView throws on a position that is neither the first nor the last.
            if (dgvTemplates.DisplayedRowCount(false) > 0)
                bsTemplates.CurrencyManager.Position = LastLabel;
            dgvTemplates.Columns["colFilePath"].Visible = false;
        }

        private void OnlyNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key codes 22, 3 and 24 are let through before the range check below.
            if (e.KeyChar == 22 || e.KeyChar == 3 || e.KeyChar == 24)
            {
                e.Handled = false;
                return;
            }

            // Only codes 48 to 57, and code 8, pass. For example, code 65 is outside the range and
            // not 8, so it is blocked.
            if (e.KeyChar <= 47 || e.KeyChar >= 58)
                if (e.KeyChar != 8)
                    e.Handled = true;
        }

        private void cbQuantityLabels_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (dgvDictionary.Columns.Contains("colForPrint"))
            {
                // The ForPrint column is visible only at index 1, the same index at which
                // PrintLabel counts labels from that column.
                dgvDictionary.Columns["colForPrint"].Visible = cbQuantityLabels.SelectedIndex == 1;
            }
        }

        private void dgvDictionary_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int col = dgvDictionary.CurrentCell.ColumnIndex;
            if (dgvDictionary.Columns.Contains("colForPrint") &&
                dgvDictionary.Columns[col].Index == dgvDictionary.Columns["colForPrint"].Index)
            {
                // DataGridView reuses editing controls, so the handler stays attached while other
                // columns are edited; CheckKey therefore checks the current column again on each
                // key.
                e.Control.KeyPress += new KeyPressEventHandler(CheckKey);
            }
        }

        private void CheckKey(object sender, KeyPressEventArgs e)
        {
            int col = 0;
            col = dgvDictionary.CurrentCell.ColumnIndex;
            if (dgvDictionary.Columns.Contains("colForPrint") &&
                dgvDictionary.Columns[col].Index == dgvDictionary.Columns["colForPrint"].Index)
            {
                // Control characters and digits are accepted, and everything else is dropped.
                e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
            }
        }

        private void dgvDictionary_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // An empty value in the ForPrint column reverts the edit, while an empty value in
            // other columns is accepted as it is.
            if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
            {
                if (dgvDictionary.Columns.Contains("colForPrint") &&
                    dgvDictionary.Columns["colForPrint"].Index == e.ColumnIndex)
                {
                    bsDictionary.CancelEdit();
                }

                return;
            }

            // When a ForPrint column exists, only that column goes through the numeric checks;
            // without it, every column does.
            if (dgvDictionary.Columns.Contains("colForPrint")
                && dgvDictionary.Columns["colForPrint"].Index != e.ColumnIndex) return;

            int qu;
            // Text that is not an int reverts the edit, for example "12a" or a number beyond int
            // range.
            if (!int.TryParse(e.FormattedValue.ToString(), out qu))
            {
                bsDictionary.CancelEdit();
                return;
            }

            // Values of 1000 or more need confirmation. For example, 1500 opens the prompt,
            // answering No reverts it, and Yes keeps it and logs a warning.
            if (qu >= 1000)
            {
                if (MessageBox.Show(string.Format(Lang.ВыДействительноХотитеРаспечататьЭтикеток, 1000), Lang.Внимание,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    bsDictionary.CancelEdit();
                    return;
                }

                AppLogs.MessageLog(
                    string.Format(Lang.ПользовательПодтвердилВводКоличестваЭтикетокДляПечати, 1000), ELogStatus.Warning,
                    false);
            }
        }

        private void dgvDictionary_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A column index of -1 is not a cell error, so it is ignored; any cell data error
            // reverts the current row edit.
            if (e.ColumnIndex == -1) return;

            bsDictionary.CancelEdit();
        }

        private void CheckedPositions_Click(object sender, EventArgs e)
        {
            // The item named tsmiEnabledAllPositions checks every row, and any other item clears
            // them. A sender that is not a ToolStripMenuItem throws here.
            bool check = (sender as ToolStripMenuItem).Name == "tsmiEnabledAllPositions";
            // The filter is removed first so that all rows are changed, not only the visible ones.
            bsDictionary.RemoveFilter();
            foreach (DataRowView row in bsDictionary)
            {
                row["IsCheck"] = check;
            }

            bsDictionary.EndEdit();
        }

        private void dgvDictionary_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Control.MousePosition is in screen coordinates, which Show takes directly.
                cmsMain.Show(Control.MousePosition);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            switch (SelectedMethod)
            {
                case "tpSelectedPartners":
                    SearchPartner(tbSearch.Text);
                    break;
                case "tpSelectedUsers":
                    SearchUser(tbSearch.Text);
                    break;
                default:
                    SearchGood(tbSearch.Text);
                    break;
            }

            // The search box is cleared after every search, whether a row was added or the picker
            // opened.
            tbSearch.Clear();
        }

        private void SearchPartner(string textSearch)
        {
            if (string.IsNullOrWhiteSpace(textSearch))
            {
                // Blank text or no match opens the full partner picker instead.
                OpenDictionary(ECodeDataType.Partners);
                return;
            }

            Partner_v3 partner;
            // FindMulti returns false when nothing is found; the third argument is passed as false
            // here.
            bool res = Partner_v3.FindMulti(textSearch, out partner, false);

            if (!res)
            {
                OpenDictionary(ECodeDataType.Partners);
                return;
            }

            AddDictionary(partner);
        }

        private void SearchUser(string textSearch)
        {
            if (string.IsNullOrWhiteSpace(textSearch))
            {
                OpenDictionary(ECodeDataType.Users);
                return;
            }

            User_v3 partner;
            bool res = User_v3.FindMulti(textSearch, out partner);

            if (!res)
            {
                OpenDictionary(ECodeDataType.Users);
                return;
            }

            AddDictionary(partner);
        }

        private void SearchGood(string textSearch)
        {
            if (string.IsNullOrWhiteSpace(textSearch))
            {
                OpenDictionary();
                return;
            }

            Item item;
            // No match, or a result that asks for the dictionary, opens the goods picker instead
            // of adding a row.
            bool res = Good_v3.Find(null, out item, textSearch);
            if (!res)
            {
                OpenDictionary();
                return;
            }

            if (item.IsOpenDictionary)
            {
                OpenDictionary();
                return;
            }

            AddDictionary(item.Good);
            // Only the goods path commits the edit after adding.
            bsDictionary.EndEdit();
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same tab-based search as btnSearch_Click and clears the box.
            if (e.KeyCode == Keys.Return)
            {
                switch (SelectedMethod)
                {
                    case "tpSelectedPartners":
                        SearchPartner(tbSearch.Text);
                        break;
                    case "tpSelectedUsers":
                        SearchUser(tbSearch.Text);
                        break;
                    default:
                        SearchGood(tbSearch.Text);
                        break;
                }

                tbSearch.Clear();
            }
        }

        private void LoadAutoCompleteSource()
        {
            // The list is built once, so goods added to the catalogue later do not appear in the
            // suggestions.
            if (ListDisplayName != null) return;

            ListDisplayName = new AutoCompleteStringCollection();

            // Deleted goods are left out. The suggestions are goods names only, even on the
            // partner and user tabs.
            string[] displayNameGoods = TeltaRexData.Goods.Where(g => g.Status != (int)EStatus.Deleted).Select(g => g.DisplayName).ToArray();

            ListDisplayName.AddRange(displayNameGoods);

            tbSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            tbSearch.AutoCompleteCustomSource = ListDisplayName;
            tbSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }
    }
}
