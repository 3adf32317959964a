/*
 * Builds the filter input controls of the report preview and fills their values from picker
 * dialogs. The Create methods place a label, check box, numeric box or date picker in the
 * tlpFilters table. For inputs, they also add a row to bsVariables holding the filter's Name and
 * its Index into the current template's filter list. OpenForm receives a ButtonSpec whose Tag
 * names such a row, looks the row up, reads the filter type through that Index, and opens the
 * matching dictionary or group dialog. On OK it writes the chosen IDs into the row's Value column
 * and the chosen display names into the text box whose control name equals the tag, so the stored
 * value and the shown text stay paired.
 */
using LormeVan.BusinesLogic;
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FastReport;
using Krypton.Toolkit;
using System.Data;
using System.Drawing;

namespace LormeVan.UI.Reports
{
    public partial class FReportPreview_v2 : Form
    {
        /// <summary>
        /// Resolves which filter the clicked button spec belongs to and lets the user pick its
        /// value. The sender must be a ButtonSpec whose Tag equals a Name in bsVariables, and that
        /// row's Index column selects the TemplateFilters entry whose Type drives the switch. Every
        /// case ends in return, and any dialog result other than OK leaves both the row and the
        /// text box unchanged.
        /// </summary>
        private void OpenForm(object sender)
        {
            int index = -1;
            var name = ((ButtonSpec)sender).UniqueName;
            // The tag serves two purposes: it is the key of the bsVariables row and the name of
            // the text box in tlpFilters that shows the chosen value.
            var tag = ((ButtonSpec)sender).Tag.ToString();
            // Filters of the template currently shown. The row's Index column is a position in
            // this list, not a position in bsVariables.
            var filter = templateReport.Template[CurrentIndex].Filters;
            // Find returns -1 when no row has this Name. That is the case for a filter whose
            // Create method added no variable row.
            index = bsVariables.Find("Name", tag);
            if (index == -1)
            {
                // Without a matching row there is nothing to write a selection to, so the user is
                // shown an error message and nothing else happens.
                AppLogs.MessageLog("Не найдены допустимые действия для выбранного фильтра. Обратитесь пожалуйста к специалисту.", ELogStatus.Error, true);
                return;
            }
            // Making the row current is required because the Index read on the next line goes
            // through bsVariables.Current.
            bsVariables.Position = index;
            // The numeric Type is cast to EFilterType without a range check. A type that matches
            // no case below leaves the switch and the method ends with no action.
            var filterType = (EFilterType)filter[(int)((DataRowView)this.bsVariables.Current)["Index"]].Type;
            // Most entities have three cases. A plain case stores comma-joined IDs from a
            // multi-select list, a Single case stores one RecordID, and a Group case stores group
            // IDs from FDictionaryGroups. Organizations have only the first two, and ProductPart
            // is a group case of its own.
            switch (filterType)
            {
                case EFilterType.Organization:
                    // The static load runs before the dialog is created. TypeData then selects the
                    // organizations data for FDictionary, and TypeChange is set to Disabled.
                    Organization_v3.GetOrganizations();
                    using (FDictionary ofmOrganizations = new FDictionary())
                    {
                        ofmOrganizations.TypeData = (int)ECodeDataType.Organizations;
                        ofmOrganizations.TypeChange = (int)EChangeCodeType.Disabled;
                        // Cancel or closing the window returns here, keeping the previous Value
                        // and text.
                        if (ofmOrganizations.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        // The row is searched for again after the modal dialog closes instead of
                        // relying on the earlier position. If it is gone now, the method ends
                        // silently rather than logging as the first lookup does.
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        // Value gets the selected IDs joined with commas, and the text box gets
                        // the display names in the same order. For items with IDs 4 and 9 named A
                        // and B, Value is "4,9" and the box shows "A,B". An empty selection stores
                        // an empty string. EndEdit commits the change to the underlying row.
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = string.Join(",", ofmOrganizations.selectedItems.Select(o => o.ID));
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = string.Join(",", ofmOrganizations.selectedItems.Select(o => o.DisplayName));
                    }
                    return;
                // Uses the same dialog and data as the multi-select organization case, but reads
                // only the single picked record.
                case EFilterType.OrganizationSingle:
                    Organization_v3.GetOrganizations();
                    using (FDictionary ofmOrganizations = new FDictionary())
                    {
                        ofmOrganizations.TypeData = (int)ECodeDataType.Organizations;
                        ofmOrganizations.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmOrganizations.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        // RecordID is converted with ToString so that the Value column holds text
                        // in the same form as the joined IDs. A record with ID 12 gives "12", and
                        // the box shows RecordDisplayName.
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = ofmOrganizations.RecordID.ToString();
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = ofmOrganizations.RecordDisplayName;
                    }
                    return;
                // Objects follow the organization flow exactly. Object_v3.GetObjects loads the
                // data and ECodeDataType.Objects selects it in the dialog.
                case EFilterType.Object:
                    Object_v3.GetObjects();
                    using (FDictionary ofmObjects = new FDictionary())
                    {
                        ofmObjects.TypeData = (int)ECodeDataType.Objects;
                        ofmObjects.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmObjects.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = string.Join(",", ofmObjects.selectedItems.Select(o => o.ID));
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = string.Join(",", ofmObjects.selectedItems.Select(o => o.DisplayName));
                    }
                    return;
                // Single-object variant: one RecordID string is stored instead of a joined list.
                case EFilterType.ObjectSingle:
                    Object_v3.GetObjects();
                    using (FDictionary ofmObjects = new FDictionary())
                    {
                        ofmObjects.TypeData = (int)ECodeDataType.Objects;
                        ofmObjects.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmObjects.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = ofmObjects.RecordID.ToString();
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = ofmObjects.RecordDisplayName;
                    }
                    return;
                // Group cases look up the row before the dialog opens, because the current Value
                // is handed to FDictionaryGroups together with the data type. No static load runs
                // beforehand, unlike the list cases.
                case EFilterType.ObjectGroup:
                    index = bsVariables.Find("Name", tag);
                    if (index == -1)
                    {
                        return;
                    }
                    bsVariables.Position = index;
                    // The existing Value is passed as text. A row whose Value is still DBNull
                    // yields an empty string here.
                    using (FDictionaryGroups fGroups = new FDictionaryGroups(ECodeDataType.Objects, ((DataRowView)this.bsVariables.Current)["Value"].ToString()))
                    {
                        if (fGroups.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        ((DataRowView)this.bsVariables.Current)["Value"] = fGroups.GroupsID;
                        // GroupsID goes into Value and GroupsName into the text box. The write
                        // targets whatever row is current when the dialog closes, because the row
                        // is not searched for again after ShowDialog.
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = fGroups.GroupsName;
                    }
                    return;
                // Employees use the users data, loaded by User_v3.GetUsers and selected with
                // ECodeDataType.Users. The ID and name handling matches the organization case.
                case EFilterType.Employee:
                    User_v3.GetUsers();
                    using (FDictionary ofmUsers = new FDictionary())
                    {
                        ofmUsers.TypeData = (int)ECodeDataType.Users;
                        ofmUsers.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmUsers.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = string.Join(",", ofmUsers.selectedItems.Select(o => o.ID));
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = string.Join(",", ofmUsers.selectedItems.Select(o => o.DisplayName));
                    }
                    return;
                // Single-user variant that stores one RecordID and shows one RecordDisplayName.
                case EFilterType.EmployeeSingle:
                    User_v3.GetUsers();
                    using (FDictionary ofmUsers = new FDictionary())
                    {
                        ofmUsers.TypeData = (int)ECodeDataType.Users;
                        ofmUsers.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmUsers.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = ofmUsers.RecordID.ToString();
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = ofmUsers.RecordDisplayName;
                    }
                    return;
                // Group selection for users. The flow is the same as ObjectGroup, with
                // ECodeDataType.Users passed to FDictionaryGroups.
                case EFilterType.EmployeeGroup:
                    index = bsVariables.Find("Name", tag);
                    if (index == -1)
                    {
                        return;
                    }
                    bsVariables.Position = index;
                    using (FDictionaryGroups fGroups = new FDictionaryGroups(ECodeDataType.Users, ((DataRowView)this.bsVariables.Current)["Value"].ToString()))
                    {
                        if (fGroups.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        ((DataRowView)this.bsVariables.Current)["Value"] = fGroups.GroupsID;
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = fGroups.GroupsName;
                    }
                    return;
                // Partners are loaded by Partner_v3.GetAll and selected with
                // ECodeDataType.Partners. This dialog is shown without the owner argument that the
                // organization, object and user dialogs pass.
                case EFilterType.Partner:
                    Partner_v3.GetAll();
                    using (FDictionary ofmPartner = new FDictionary())
                    {
                        ofmPartner.TypeData = (int)ECodeDataType.Partners;
                        ofmPartner.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmPartner.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = string.Join(",", ofmPartner.selectedItems.Select(o => o.ID));
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = string.Join(",", ofmPartner.selectedItems.Select(o => o.DisplayName));
                    }
                    return;
                // Single-partner variant that stores one RecordID string.
                case EFilterType.PartnerSingle:
                    Partner_v3.GetAll();
                    using (FDictionary ofmPartner = new FDictionary())
                    {
                        ofmPartner.TypeData = (int)ECodeDataType.Partners;
                        ofmPartner.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmPartner.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = ofmPartner.RecordID.ToString();
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = ofmPartner.RecordDisplayName;
                    }
                    return;
                // Group selection for partners. The existing Value is passed in and replaced by
                // GroupsID on OK.
                case EFilterType.PartnerGroup:
                    index = bsVariables.Find("Name", tag);
                    if (index == -1)
                    {
                        return;
                    }
                    bsVariables.Position = index;
                    using (FDictionaryGroups fGroups = new FDictionaryGroups(ECodeDataType.Partners, ((DataRowView)this.bsVariables.Current)["Value"].ToString()))
                    {
                        if (fGroups.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        ((DataRowView)this.bsVariables.Current)["Value"] = fGroups.GroupsID;
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = fGroups.GroupsName;
                    }
                    return;
                // Warehouse filters read from the tables data. Table.GetTables_v2 loads it and
                // ECodeDataType.Tables selects it, and the joined IDs and names are written as in
                // the other list cases.
                case EFilterType.Warehouse:
                    Table.GetTables_v2();
                    using (FDictionary ofmTable = new FDictionary())
                    {
                        ofmTable.TypeData = (int)ECodeDataType.Tables;
                        ofmTable.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmTable.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = string.Join(",", ofmTable.selectedItems.Select(o => o.ID));
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = string.Join(",", ofmTable.selectedItems.Select(o => o.DisplayName));
                    }
                    return;
                // Single-warehouse variant that stores one table RecordID.
                case EFilterType.WarehouseSingle:
                    Table.GetTables_v2();
                    using (FDictionary ofmTable = new FDictionary())
                    {
                        ofmTable.TypeData = (int)ECodeDataType.Tables;
                        ofmTable.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmTable.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = ofmTable.RecordID.ToString();
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = ofmTable.RecordDisplayName;
                    }
                    return;
                // Group selection over the tables data, with the same write-back as the other
                // group cases.
                case EFilterType.WarehouseGroup:
                    index = bsVariables.Find("Name", tag);
                    if (index == -1)
                    {
                        return;
                    }
                    bsVariables.Position = index;
                    using (FDictionaryGroups fGroups = new FDictionaryGroups(ECodeDataType.Tables, ((DataRowView)this.bsVariables.Current)["Value"].ToString()))
                    {
                        if (fGroups.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        ((DataRowView)this.bsVariables.Current)["Value"] = fGroups.GroupsID;
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = fGroups.GroupsName;
                    }
                    return;
                // Goods are loaded through TeltaRexData.LoadGoods with the Goods type code, then
                // picked in the same FDictionary flow as the other multi-select cases.
                case EFilterType.ProductGood:
                    TeltaRexData.LoadGoods((int)ECodeDataType.Goods);
                    using (FDictionary ofmIdentifier = new FDictionary())
                    {
                        ofmIdentifier.TypeData = (int)ECodeDataType.Goods;
                        ofmIdentifier.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmIdentifier.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = string.Join(",", ofmIdentifier.selectedItems.Select(o => o.ID));
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = string.Join(",", ofmIdentifier.selectedItems.Select(o => o.DisplayName));
                    }
                    return;
                // Single-good variant that stores one RecordID and its display name.
                case EFilterType.ProductGoodSingle:
                    TeltaRexData.LoadGoods((int)ECodeDataType.Goods);
                    using (FDictionary ofmIdentifier = new FDictionary())
                    {
                        ofmIdentifier.TypeData = (int)ECodeDataType.Goods;
                        ofmIdentifier.TypeChange = (int)EChangeCodeType.Disabled;
                        if (ofmIdentifier.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        index = bsVariables.Find("Name", tag);
                        if (index == -1)
                        {
                            return;
                        }
                        bsVariables.Position = index;
                        ((DataRowView)this.bsVariables.Current)["Value"] = ofmIdentifier.RecordID.ToString();
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = ofmIdentifier.RecordDisplayName;
                    }
                    return;
                // Group selection over goods. No load call runs first, unlike the two goods list
                // cases.
                case EFilterType.ProductGoodGroup:
                    index = bsVariables.Find("Name", tag);
                    if (index == -1)
                    {
                        return;
                    }
                    bsVariables.Position = index;
                    using (FDictionaryGroups fGroups = new FDictionaryGroups(ECodeDataType.Goods, ((DataRowView)this.bsVariables.Current)["Value"].ToString()))
                    {
                        if (fGroups.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        ((DataRowView)this.bsVariables.Current)["Value"] = fGroups.GroupsID;
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = fGroups.GroupsName;
                    }
                    return;
                // Unlike the other group cases, goods are loaded first and FDictionaryGroups is
                // built from the current Value alone, with no data type argument. The result is
                // still stored as GroupsID and shown as GroupsName.
                case EFilterType.ProductPart:
                    TeltaRexData.LoadGoods((int)ECodeDataType.Goods);
                    index = bsVariables.Find("Name", tag);
                    if (index == -1)
                    {
                        return;
                    }
                    bsVariables.Position = index;
                    using (FDictionaryGroups fGroups = new FDictionaryGroups(((DataRowView)this.bsVariables.Current)["Value"].ToString()))
                    {
                        if (fGroups.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        ((DataRowView)this.bsVariables.Current)["Value"] = fGroups.GroupsID;
                        bsVariables.EndEdit();
                        ((KryptonTextBox)tlpFilters.Controls[tag]).Text = fGroups.GroupsName;
                    }
                    return;
            }
        }
        /// <summary>
        /// Adds a caption label in column 0 of the given row. The label is kept in the
        /// lblFilterName field, which each call overwrites, so the field refers only to the most
        /// recent label.
        /// </summary>
        private void CreateLabel(TemplateFilters filter, int row, string Text = "")
        {
            // A null, empty or whitespace-only Text falls back to the filter's CaptionValue. For
            // example, Text "" with CaptionValue "Period" gives "Period".
            Text = string.IsNullOrWhiteSpace(Text) ? filter.CaptionValue : Text;
            // The label is named lbl plus the filter name. That keeps it distinct from an input
            // control named by the bare filter name, which OpenForm finds in tlpFilters.Controls.
            lblFilterName = new Label()
            {
                BackColor = System.Drawing.Color.Transparent,
                Margin = new Padding(0),
                Dock = DockStyle.Fill,
                AutoSize = false,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                Name = string.Format("lbl{0}", filter.Name),
                Text = Text
            }; if (filter.IsRequiredField)
            {
                // Required filters get an asterisk appended, so "Period" becomes "Period*".
                lblFilterName.Text = Text + "*";
            }
            // Column 0 holds the captions, while CreateNumeric and CreateDateBox put their inputs
            // in column 1 of the same row.
            this.tlpFilters.Controls.Add(lblFilterName, 0, row);
        }
        /// <summary>
        /// Adds a check box captioned by CaptionValue and named chb plus the filter name. With the
        /// default Index of -1, only the control is created; any other Index also registers a
        /// bsVariables row for the filter.
        /// </summary>
        private void CreateCheckBox(TemplateFilters filter, int row, int column = 0, int Index = -1)
        {
            chbFilterName = new CheckBox()
            {
                BackColor = System.Drawing.Color.Transparent,
                Margin = new Padding(3, 0, 0, 0),
                Dock = DockStyle.Fill,
                AutoSize = false,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                Name = string.Format("chb{0}", filter.Name),
                Text = filter.CaptionValue
            };
            // Like the label, the check box is kept in a field, chbFilterName, that each call
            // replaces.
            this.tlpFilters.Controls.Add(chbFilterName, 0, row);
            // Spanning two columns lets the check box take the place of both the caption and the
            // input cell in its row.
            this.tlpFilters.SetColumnSpan(chbFilterName, 2);
            // An Index of -1 means no variable row is added, so OpenForm would find nothing for
            // this filter's name.
            if (Index == -1)
            {
                return;
            }
            // AddNew appends a row and makes it current, so the Name and Index writes go into that
            // new row, and EndEdit commits it. Value is not set here.
            bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }
        /// <summary>
        /// Adds a numeric input in column 1 of the row and registers its variable row in
        /// bsVariables.
        /// </summary>
        private void CreateNumeric(TemplateFilters filter, int row, int Index)
        {
            // Accepts values from -1,000,000 to 1,000,000 and starts at 0. The control's Name is
            // the bare filter name, which is the same key as the Name of its bsVariables row.
            nudFilterValue = new NumericUpDown()
            {
                Dock = DockStyle.Fill,
                Minimum = -1000000,
                Maximum = 1000000,
                Value = 0,
                Name = filter.Name
            };
            this.tlpFilters.Controls.Add(nudFilterValue, 1, row);
            // The Index is stored so that OpenForm can map the row back to the filter's position
            // in the template's filter list.
            bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }
        /// <summary>
        /// Adds a date picker in column 1 and registers its variable row the same way CreateNumeric
        /// does.
        /// </summary>
        private void CreateDateBox(TemplateFilters filter, int row, int Index)
        {
            // ShowCheckBox lets the user leave the date unchecked, which the picker reports
            // through its Checked property.
            dtpFilterValue = new DateTimePicker()
            {
                Dock = DockStyle.Fill,
                Name = filter.Name,
                ShowCheckBox = true
            };
            this.tlpFilters.Controls.Add(dtpFilterValue, 1, row);
            // The row gets the filter's Name and Index only. Its Value column is left untouched
            // here.
            bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }
    }
}
