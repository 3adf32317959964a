/*
 * Edits one record held in ObjectDict in a modal dialog. Load binds the controls two-way to
 * ObjectDict's properties, fills the organization and price-group lists, and ends by restoring
 * saved dialog settings. Each text change checks the field against the rows of
 * ObjectDict.CacheData and marks empty or duplicate values in light salmon with a tooltip. Save
 * (button or F9) runs CheckDataSave, then AddObject or UpdateObject depending on TypeChange, and
 * leaves the dialog open on any failure. The caller must set TypeChange before the form loads,
 * because Load, Save and Deserializing all read it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using LormeVan.BusinesLogic;
using System.IO;

namespace LormeVan.UI
{
    public partial class FObjectsEdit : Form
    {
        #region "Variables"
        /// <summary>
        /// Record being edited; every binding targets it, and its ID is what excludes the record
        /// itself from the duplicate checks.
        /// </summary>
        Object_v2 ObjectDict;
        DataView DVOrganizations;
        /// <summary>
        /// Wraps ObjectDict.CacheData for the duplicate checks, which cast each enumerated item to
        /// DataRowView and read its ID column as a non-null int.
        /// </summary>
        BindingSource bsObjects = new BindingSource();
        /// <summary>
        /// Cast to TypesChanges in Save and Deserializing; the literal 2 is also compared directly
        /// to lock the auto-code controls.
        /// </summary>
        public int TypeChange = 0;
        public int GroupID = 1;
        /// <summary>
        /// When true, chbAutoCode_CheckedChanged only focuses the code box, so restoring the saved
        /// AutoCode flag cannot overwrite an existing code; only Deserializing sets it, so once
        /// true it stays true for later toggles too.
        /// </summary>
        bool IsFirstStart = false;
        #endregion
        #region "Functions and Properties"
        public FObjectsEdit(Object_v2 ObjectDict)
        {
            this.ObjectDict = ObjectDict;
            bsObjects.DataSource = ObjectDict.CacheData;
            InitializeComponent();

            // Replaces the designer caption of the tax number label with a string chosen for the
            // configured country.
            lblTaxNumber.Text = Translate.GetString("strTaxNumber", (COUNTRY)CurrentSettings_v2.Country);
            
        }

        private void FObjectsEdit_Load(object sender, EventArgs e)
        {
            // ValueMember and DisplayMember are set before DataSource so the list binds by ID from
            // the start; the organizations come from a fresh DataSet table filled by
            // GetOrganizations.
            cbOrganization.ValueMember = "ID";
            cbOrganization.DisplayMember = "DisplayName";
            DataSet ds = new DataSet();
            ds.Tables.Add("Organizations");
            Organization_v2.GetOrganizations(ds);
            DVOrganizations = ds.Tables["Organizations"].DefaultView;
            cbOrganization.DataSource = DVOrganizations;

            cbPriceGroup.ValueMember = "ID";
            cbPriceGroup.DisplayMember = "Name";
            cbPriceGroup.DataSource = PricesGroups.GetPricesGroups;

            // OnPropertyChanged pushes every keystroke into ObjectDict at once, before Save, and
            // Cancel does not undo these changes here. Adding a binding writes the current value
            // into the control, which can raise TextChanged and run CheckData during Load.
            tbCode.DataBindings.Add("Text", ObjectDict, "Code", false, DataSourceUpdateMode.OnPropertyChanged);

            tbDisplayName.DataBindings.Add("Text", ObjectDict, "DisplayName", false, DataSourceUpdateMode.OnPropertyChanged);
            tbPrintName.DataBindings.Add("Text", ObjectDict, "PrintName", false, DataSourceUpdateMode.OnPropertyChanged);
            tbAddress.DataBindings.Add("Text", ObjectDict, "Address", false, DataSourceUpdateMode.OnPropertyChanged);
            tbTaxNumber.DataBindings.Add("Text", ObjectDict, "TaxNumber", false, DataSourceUpdateMode.OnPropertyChanged);
            tbUniqueCode.DataBindings.Add("Text", ObjectDict, "UniqueCode", false, DataSourceUpdateMode.OnPropertyChanged);
            tbDocPrefix.DataBindings.Add("Text", ObjectDict, "DocPrefix", false, DataSourceUpdateMode.OnPropertyChanged);
            tbNote.DataBindings.Add("Text", ObjectDict, "Note", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOrganization.DataBindings.Add("SelectedValue", ObjectDict, "OrganizationID", false, DataSourceUpdateMode.OnPropertyChanged);
            cbPriceGroup.DataBindings.Add("SelectedValue", ObjectDict, "PriceGroupID", false, DataSourceUpdateMode.OnPropertyChanged);
            // Status is stored as the list index, so 0 selects the first designer item and 1 the
            // second.
            cbStatus.DataBindings.Add("SelectedIndex", ObjectDict, "Status", false, DataSourceUpdateMode.OnPropertyChanged);

            // With TypeChange equal to 2 the code cannot be generated automatically; CheckData
            // keeps this rule when it re-enables these controls.
            chbAutoCode.Enabled = !(TypeChange == 2);
            pbCheck.Enabled = !(TypeChange == 2);
            chbAutoCode.Enabled = (TypeChange != 2);
            // The prefix is read-only once ObjectDict reports it as in use.
            tbDocPrefix.Enabled = !ObjectDict.IsUsingPrefix;
            tbCode.Focus();
            Text = $"Объект: {tbDisplayName.Text}";


            // Runs last so the restored AutoCode flag fires CheckedChanged only after the bindings
            // and lists exist.
            Deserializing();
        }

        private void Save()
        {
            // Setting DialogResult to None keeps the modal dialog open so the user can correct the
            // highlighted fields.
            if (CheckDataSave() == false)
            {
                AppLogs.MessageLog("Данные заполнены не верно. Некорректные поля подсвечены красным цветом.", ELogStatus.Warning, true);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Insert and Copy both create a new record; a null return from AddObject or
            // UpdateObject counts as failure. Any other TypeChange value leaves DialogResult
            // unchanged.
            switch ((TypesChanges)TypeChange)
            {
                case TypesChanges.Insert:
                case TypesChanges.Copy:
                    if (ObjectDict.AddObject() == null)
                    {
                        AppLogs.MessageLog("Создание объекта завершилось не успешно. Возможна проблема с доступом к базе данных.", ELogStatus.Warning, true);
                        this.DialogResult = DialogResult.None;
                    }
                    else
                    {
                        ApplicationLog.AddRecord($"Создан объект [{ObjectDict.DisplayName}]", ELogStatus.Information, "TeltaRex Commerce");
                        // A non-None DialogResult closes the modal form and returns OK to the
                        // caller.
                        this.DialogResult = DialogResult.OK;
                    }
                    break;
                case TypesChanges.Edit:
                    if (ObjectDict.UpdateObject() == null)
                    {
                        AppLogs.MessageLog("Обновление данных по организации завершилось не успешно. Возможна проблема с доступом к базе данных.", ELogStatus.Warning, true);
                        this.DialogResult = DialogResult.None;
                    }
                    else
                    {
                        ApplicationLog.AddRecord($"Редакция организации [{ObjectDict.DisplayName}]", ELogStatus.Information, "TeltaRex Commerce");
                        this.DialogResult = DialogResult.OK;
                    }
                    break;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void chbAutoCode_CheckedChanged(object sender, EventArgs e)
        {
            if (IsFirstStart)
            {
                tbCode.Focus();
                return;
            }

            if (chbAutoCode.Checked)
            {
                // Writing tbCode raises tbCode_TextChanged, and CheckData then runs again
                // explicitly; a non-empty code disables the checkbox and the picture box.
                tbCode.Text = ObjectDict.GetMaxCode();
                CheckData(tbCode);


                // Only fills an empty prefix: the first character of the display name (or the
                // fixed letter when it is empty) is followed by up to two leading characters of
                // the code, e.g. name "Store", code "123" gives "S12", and code "7" gives "S7"
                // because the string is inserted as is.
                if (string.IsNullOrWhiteSpace(tbDocPrefix.Text))
                {
                    string shrotCode = tbCode.Text.Length < 2 ? tbCode.Text : tbCode.Text.Substring(0,2);
                    tbDocPrefix.Text = $"{((tbDisplayName.Text == string.Empty) ? "К" : tbDisplayName.Text.Substring(0, 1))}{shrotCode:d2}";
                }
                tbDisplayName.Focus();
            }
            else
            {
                // Clearing the code runs CheckData, which marks the box empty and re-enables the
                // auto-code controls unless TypeChange is 2.
                tbCode.Clear();
                tbCode.Focus();
            }
        }

        #endregion
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The designer sets KeyPreview, so these keys reach the form even while a child control
        /// has focus.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
            if (e.KeyCode == Keys.F9)
                Save();
        }

        /// <summary>
        /// Gives the small checkbox a larger click target; the toggle goes through
        /// chbAutoCode_CheckedChanged.
        /// </summary>
        private void pbCheck_Click(object sender, EventArgs e)
        {
            chbAutoCode.Checked = !chbAutoCode.Checked;
        }

        /// <summary>
        /// Picks the rule by the control's Name string, so renaming a control in the designer
        /// silently drops its check. In each loop, a matching row marks the box and breaks;
        /// otherwise it is reset to white, so the final colour shows whether any row matched. With
        /// no rows the loop does not run and the colour stays as it was.
        /// </summary>
        private void CheckData(Control c)
        {
            if (c.Name == "tbCode")
            {
                // An empty code unlocks the auto-code controls and unchecks the box; any text
                // locks them, so generation is offered only while the code is blank.
                if (string.IsNullOrWhiteSpace(c.Text))
                {
                    pbCheck.Enabled = (TypeChange != 2);
                    chbAutoCode.Enabled = (TypeChange != 2);
                    chbAutoCode.Checked = false;
                }
                else
                {
                    pbCheck.Enabled = false;
                    chbAutoCode.Enabled = false;
                }

                foreach (DataRowView cRow in bsObjects)
                {
                    // Comparison is exact, case-sensitive string equality against another record's
                    // Code; the row whose ID equals ObjectDict.ID is skipped so an edited record
                    // does not clash with itself.
                    if ((ObjectDict.ID != (int)cRow["ID"] && cRow["Code"].ToString() == c.Text) || string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttObjectsEdit.SetToolTip(c, "Код дублируется или не указан!");
                        break;
                    }
                    else
                    {

                        c.BackColor = Color.White;
                        ttObjectsEdit.SetToolTip(c, "");
                    }
                }
            }
            else if (c.Name == "tbDisplayName")
            {
                // Keeps the window caption in step with the name as it is typed.
                this.Text = "Объект: " + tbDisplayName.Text;

                foreach (DataRowView cRow in bsObjects)
                {
                    if (string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttObjectsEdit.SetToolTip(c, "Имя не указано!");
                        break;
                    }
                    else if (ObjectDict.ID != (int)cRow["ID"] && cRow["DisplayName"].ToString() == c.Text && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttObjectsEdit.SetToolTip(c, "Имя дублируется");
                        break;
                    }
                    else
                    {
                        c.BackColor = Color.White;
                        ttObjectsEdit.SetToolTip(c, "");
                    }
                }
            }
            else if (c.Name == "tbPrintName")
            {
                foreach (DataRowView cRow in bsObjects)
                {
                    if (string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttObjectsEdit.SetToolTip(c, "Имя для печати не указано!");
                        break;
                    }
                    else if (ObjectDict.ID != (int)cRow["ID"] && cRow["PrintName"].ToString() == c.Text && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttObjectsEdit.SetToolTip(c, "Имя для печати дублируется");
                        break;
                    }
                    else
                    {
                        c.BackColor = Color.White;
                        ttObjectsEdit.SetToolTip(c, "");
                    }
                }
            }
            else if (c.Name == "tbTaxNumber")
            {
                // Tax number and unique code may stay empty; only a value repeated in another row
                // is marked.
                foreach (DataRowView cRow in bsObjects)
                {
                    if (ObjectDict.ID != (int)cRow["ID"] && cRow["TaxNumber"].ToString() == c.Text && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttObjectsEdit.SetToolTip(c, "КПП дублируется!");
                        break;
                    }
                    else
                    {
                        c.BackColor = Color.White;
                        ttObjectsEdit.SetToolTip(c, "");
                    }
                }
            }
            else if (c.Name == "tbUniqueCode")
            {
                foreach (DataRowView cRow in bsObjects)
                {
                    if (ObjectDict.ID != (int)cRow["ID"] && cRow["UniqueCode"].ToString() == c.Text && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttObjectsEdit.SetToolTip(c, "Уникальный код дублируется!");
                        break;
                    }
                    else
                    {
                        c.BackColor = Color.White;
                        ttObjectsEdit.SetToolTip(c, "");
                    }
                }
            }
            else if (c.Name == "tbDocPrefix")
            {
                foreach (DataRowView cRow in bsObjects)
                {
                    if (ObjectDict.ID != (int)cRow["ID"] && cRow["DocPrefix"].ToString() == c.Text && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttObjectsEdit.SetToolTip(c, "Префикс дублируется!");
                        break;
                    }
                    else
                    {
                        c.BackColor = Color.White;
                        ttObjectsEdit.SetToolTip(c, "");
                    }
                }
            }
        }
        /// <summary>
        /// Shared by the display name, print name and unique code boxes.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            CheckData(sender as Control);
        }

        /// <summary>
        /// Repeats every field check once per cached row, so a field fails if it clashes with any
        /// other row. With no rows the loop is skipped and the method returns true without checking
        /// anything.
        /// </summary>
        private bool CheckDataSave()
        {
            bool IsCheckGood = true;

            foreach (DataRowView cRow in bsObjects)
            {
                // An empty or clashing code is replaced by GetMaxCode and checked again against
                // the current row only. The replacement writes into the bound box, so
                // ObjectDict.Code changes even when validation fails.
                if ((ObjectDict.ID != (int)cRow["ID"] && cRow["Code"].ToString() == tbCode.Text) || string.IsNullOrWhiteSpace(tbCode.Text))
                {
                    tbCode.Text = ObjectDict.GetMaxCode();
                    if ((ObjectDict.ID != (int)cRow["ID"] && cRow["Code"].ToString() == tbCode.Text) || string.IsNullOrWhiteSpace(tbCode.Text))
                    {
                        tbCode.BackColor = Color.LightSalmon;
                        ttObjectsEdit.SetToolTip(tbCode, "Код дублируется или не указан!");
                        tcMain.SelectedTab = tpGeneral;
                        tbCode.Focus();
                        IsCheckGood = false;
                    }
                }

                if (string.IsNullOrWhiteSpace(tbDisplayName.Text))
                {
                    tbDisplayName.BackColor = Color.LightSalmon;
                    ttObjectsEdit.SetToolTip(tbDisplayName, "Имя не указано!");
                    tcMain.SelectedTab = tpGeneral;
                    tbDisplayName.Focus();
                    IsCheckGood = false;
                }
                else if (ObjectDict.ID != (int)cRow["ID"] && cRow["DisplayName"].ToString() == tbDisplayName.Text && !string.IsNullOrWhiteSpace(tbDisplayName.Text))
                {
                    tbDisplayName.BackColor = Color.LightSalmon;
                    ttObjectsEdit.SetToolTip(tbDisplayName, "Имя дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbDisplayName.Focus();
                }

                if (string.IsNullOrWhiteSpace(tbPrintName.Text))
                {
                    tbPrintName.BackColor = Color.LightSalmon;
                    ttObjectsEdit.SetToolTip(tbPrintName, "Имя для печати не указано!");
                    tcMain.SelectedTab = tpGeneral;
                    tbPrintName.Focus();
                    IsCheckGood = false;
                }
                else if (ObjectDict.ID != (int)cRow["ID"] && cRow["PrintName"].ToString() == tbPrintName.Text && !string.IsNullOrWhiteSpace(tbPrintName.Text))
                {
                    tbPrintName.BackColor = Color.LightSalmon;
                    ttObjectsEdit.SetToolTip(tbPrintName, "Имя для печати дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbPrintName.Focus();
                }

                if (ObjectDict.ID != (int)cRow["ID"] && cRow["TaxNumber"].ToString() == tbTaxNumber.Text && !string.IsNullOrWhiteSpace(tbTaxNumber.Text))
                {
                    tbTaxNumber.BackColor = Color.LightSalmon;
                    ttObjectsEdit.SetToolTip(tbTaxNumber, "КПП дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbTaxNumber.Focus();
                    IsCheckGood = false;
                }


                if (ObjectDict.ID != (int)cRow["ID"] && cRow["UniqueCode"].ToString() == tbUniqueCode.Text && !string.IsNullOrWhiteSpace(tbUniqueCode.Text))
                {
                    tbUniqueCode.BackColor = Color.LightSalmon;
                    ttObjectsEdit.SetToolTip(tbUniqueCode, "Уникальный код дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbUniqueCode.Focus();
                    IsCheckGood = false;
                }

                if (string.IsNullOrWhiteSpace(tbDocPrefix.Text))
                {
                    tbDocPrefix.BackColor = Color.LightSalmon;
                    ttObjectsEdit.SetToolTip(tbDocPrefix, "Префикс не указан!");
                    tcMain.SelectedTab = tpGeneral;
                    tbDocPrefix.Focus();
                    IsCheckGood = false;
                }
                else if (ObjectDict.ID != (int)cRow["ID"] && cRow["DocPrefix"].ToString() == tbDocPrefix.Text && !string.IsNullOrWhiteSpace(tbDocPrefix.Text))
                {
                    tbDocPrefix.BackColor = Color.LightSalmon;
                    ttObjectsEdit.SetToolTip(tbDocPrefix, "Префикс дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbDocPrefix.Focus();
                    IsCheckGood = false;
                }

                // Fails for every other row while ObjectDict reports its prefix in use and the
                // prefix box is enabled.
                if (ObjectDict.ID != (int)cRow["ID"] && ObjectDict.IsUsingPrefix && tbDocPrefix.Enabled)
                {
                    tbDocPrefix.BackColor = Color.LightSalmon;
                    ttObjectsEdit.SetToolTip(tbDocPrefix, "Данный префикс уже участвует в операциях!");
                    tcMain.SelectedTab = tpGeneral;
                    tbDocPrefix.Focus();
                    IsCheckGood = false;
                }
            }


            // The focus ends on the last failing field checked in the last row.
            return IsCheckGood;
        }

        private void tbCode_TextChanged(object sender, EventArgs e)
        {
            CheckData(sender as Control);
        }

        #region Сериализация, десериализация
        /// <summary>
        /// Stores the auto-code flag and window position as indented JSON in a file named after the
        /// form's Name. The path is joined by plain concatenation, so the directory value must end
        /// with a separator. Errors are logged, not thrown, so closing goes on.
        /// </summary>
        private void Serializing()
        {
            try
            {
                SerializationData serClass = new SerializationData();
                serClass.FormEdit = new FormEdit
                {
                    AutoCode = chbAutoCode.Checked,
                    LocationX = this.Location.X,
                    LocationY = this.Location.Y
                };

                string settingsJSON = Newtonsoft.Json.JsonConvert.SerializeObject(serClass, Newtonsoft.Json.Formatting.Indented);
                System.IO.File.WriteAllText(Paths.GetPathSerialization + this.Name + ".json", settingsJSON);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализация формы Организации.", ELogStatus.Information, false, true);
            }

        }

        /// <summary>
        /// Restores the saved window position, which replaces the CenterParent start position, then
        /// the auto-code flag. A missing file leaves the defaults; a missing FormEdit section
        /// throws inside the try and is logged.
        /// </summary>
        private void Deserializing()
        {
            try
            {
                // Считываем данные
                string settingsJSON = Paths.GetPathSerialization + this.Name + ".json";

                FileInfo fi = new FileInfo(settingsJSON);
                if (!fi.Exists) return;

                string jsonText = System.IO.File.ReadAllText(settingsJSON);

                SerializationData serClass = Newtonsoft.Json.JsonConvert.DeserializeObject<SerializationData>(jsonText);

                if (serClass == null) return;

                  this.Location = new Point(serClass.FormEdit.LocationX, serClass.FormEdit.LocationY);


                // IsFirstStart must be set before Checked changes so the handler sees it: Insert
                // and Copy let a restored checked state generate a code, while other modes keep
                // the loaded one.
                switch ((TypesChanges)TypeChange)
                {
                    case TypesChanges.Copy:
                    case TypesChanges.Insert:
                        IsFirstStart = false; break;
                    default: IsFirstStart = true; break;
                }

                // CheckedChanged fires only if the restored value differs from the current one.
                chbAutoCode.Checked = serClass.FormEdit.AutoCode;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка десериализация формы объекта", ELogStatus.Information, false, true);
            }
        }

        #endregion
        /// <summary>
        /// Runs on every close, including Cancel and Escape, so the latest flag and position are
        /// always saved.
        /// </summary>
        private void FObjectsEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Serializing();
        }
    }
}
