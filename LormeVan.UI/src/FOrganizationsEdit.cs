/*
 * Edits a single organization record in a modal dialog. Load binds every field to the passed
 * Organization_v2 object, fills the director, accountant and VAT-group lists (plus the tax-system
 * list for Russia only), and restores the last window position and auto-code choice from a JSON
 * file. While the user types, TextBox_TextChanged sends each wired field to CheckData, which
 * colours it and sets a tooltip by comparing it with the other organizations in bsOrganizations.
 * Save is reached by the Save button or F9. It reruns the checks in CheckDataSave, then adds or
 * updates the record according to TypeChange, and the dialog closes only when that succeeds. INN,
 * BIK and SWIFT lookups fill fields through the suggestions client, and every close writes the
 * window state back to the JSON file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dadata;
using Dadata.Model;
using Newtonsoft.Json;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Класс реализующий интерфейс работы с организациями
    /// </summary>
    public partial class FOrganizationsEdit : Form
    {
        /// <summary>
        /// The record being edited. Controls bind to its properties. Lookups and mirrored fields
        /// assign both the control text and the property, so the object holds the value even before
        /// the binding pushes the text on validation.
        /// </summary>
        Organization_v2 organization;
        /// <summary>
        /// Wraps organization.CacheData. Every duplicate check enumerates it as DataRowView rows
        /// and skips the row whose ID equals organization.ID. If it yields no rows, none of the
        /// checks placed inside its loops runs, in CheckData or in CheckDataSave.
        /// </summary>
        public BindingSource bsOrganizations = new BindingSource();
        /// <summary>
        /// The director and accountant lists come from two separate GetUsers calls in Load. Each
        /// view therefore has its own placeholder row and filter, and the two combo boxes do not
        /// share a current position.
        /// </summary>
        DataView DVUsersAccountant = null;
        DataView DVUsersDirector = null;
        /// <summary>
        /// The table behind cbVatsGroups. The constructor appends a row with ID "0" so that a
        /// VatGroupID of 0 has an entry to select.
        /// </summary>
        DataTable dtVatsGroups;
        public SuggestClient api { get; set; }
        /// <summary>
        /// The caller sets this to a TypesChanges value before the form loads. Load,
        /// RegionalOptions, Save, CheckData and Deserializing all read it to tell a new or copied
        /// record from an edit.
        /// </summary>
        public int TypeChange = 0;
        public int GroupID = 1;
        /// <summary>
        /// Set only by Deserializing: true when TypeChange is neither Add nor Copy, and never
        /// cleared afterwards. While it is true, toggling the auto-code box only moves focus to the
        /// code field and leaves the code as it is.
        /// </summary>
        bool IsFirstStart = false;
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="organization">объект представляющий Юридическое лицо</param>
        public FOrganizationsEdit(Organization_v2 organization)
        {
            this.organization = organization;
            // Only organization is needed here, so the binding source can be filled before the
            // controls exist.
            bsOrganizations.DataSource = organization.CacheData;
            InitializeComponent();
            // The INN and KPP label texts are replaced by country-specific strings. This must come
            // after InitializeComponent, because the labels are created there.
            lblIdentityNumber.Text = Translate.GetString("strIdentityNumber", (COUNTRY)CurrentSettings_v2.Country);
            lblTaxNumber.Text = Translate.GetString("strTaxNumber", (COUNTRY)CurrentSettings_v2.Country);
            dtVatsGroups = VATGood.GetVATGroups();
            // Appends the "no binding" entry with ID "0". Organizations without a VAT group then
            // still show a selectable item instead of a blank combo.
            dtVatsGroups.Rows.Add(new object[] { "0", "0", "Без привязки", "0" });
            // The list is attached here, and Load later binds SelectedValue to VatGroupID. That
            // binding then matches VatGroupID against the ID column set as ValueMember.
            cbVatsGroups.DataSource = dtVatsGroups;
            cbVatsGroups.ValueMember = "ID";
            cbVatsGroups.DisplayMember = "DisplayName";
            
        }

        /// <summary>
        /// Устанавливает API для получение данных интернет службы
        /// </summary>
        public void SetUp()
        {
            // Builds the suggestions client used by GetDataOrganization and GetDataBank. Load
            // calls this first, so api is set before any lookup handler can run.
            api = new SuggestClient("YOUR_DADATA_API_KEY", "https://suggestions.dadata.ru/suggestions/api/4_1/rs");
        }

        /// <summary>
        /// Обрабатывает региональные настройки необходимые для указанной страны
        /// </summary>
        private void RegionalOptions()
        {
            // The tax-system list is filled and shown only when the configured country is Russia.
            // For any other country, the label and combo stay hidden and disabled as the designer
            // leaves them, and the TaxSystemID binding has no list behind it.
            if ((COUNTRY)CurrentSettings_v2.Country == COUNTRY.Россия)
            {
                 DataTable dt = Good_v2.TaxSystemTypes;
                // Placeholder row with ID 0, so an organization without a tax system maps to a
                // visible "no binding" entry.
                dt.Rows.Add(new object[] { 0,"Без привязки","0" });
                cbTaxSystem.DataSource = dt;
                cbTaxSystem.ValueMember = "ID";
                cbTaxSystem.DisplayMember = "Name";
                lblTaxSystem.Visible = true;
                lblTaxSystem.Enabled = true;
                cbTaxSystem.Visible = true;
                cbTaxSystem.Enabled = true;
                // New records start on the placeholder row. Edits and copies keep whatever
                // TaxSystemID the binding supplies.
                if (TypeChange == (int)LormeVan.BusinesLogic.TypesChanges.Add) cbTaxSystem.SelectedValue = 0;
            }
        }
        /// <summary>
        /// загрузка формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FOrganizationsEdit_Load(object sender, EventArgs e)
        {
            // The client and the regional list are prepared before any binding is attached. This
            // lets the TaxSystemID binding find its data source when it is added.
            SetUp();
            RegionalOptions();
            cbDirector.ValueMember = "ID";
            cbDirector.DisplayMember = "DisplayName";
            cbAccountant.ValueMember = "ID";
            cbAccountant.DisplayMember = "DisplayName";
            DVUsersDirector = User_v2.GetUsers().DefaultView;
            DVUsersAccountant = User_v2.GetUsers().DefaultView;
            // The placeholder row with ID 0 and Status 1 lets a DirectorID of 0 show as "not
            // specified". Status 1 keeps the row visible under the Status>0 filter applied below.
            // EndEdit commits the row into the underlying table.
            var rowDirector = DVUsersDirector.AddNew();
            rowDirector["ID"] = 0;
            rowDirector["DisplayName"] = "Не указан";
            rowDirector["Status"] = 1;
            rowDirector.EndEdit();
            var rowAccountant = DVUsersAccountant.AddNew();
            rowAccountant["ID"] = 0;
            rowAccountant["DisplayName"] = "Не указан";
            rowAccountant["Status"] = 1;
            rowAccountant.EndEdit();
            // Only users with Status above zero stay in either list.
            DVUsersDirector.RowFilter = "Status>0";
            DVUsersAccountant.RowFilter = "Status>0";
            // The data sources are attached after ValueMember, DisplayMember and the filter are
            // set, so the lists appear already filtered and keyed by ID.
            cbDirector.DataSource = DVUsersDirector;
            cbAccountant.DataSource = DVUsersAccountant;
            // Adding each Text binding copies the current property value into the box. That fires
            // TextChanged, so CheckData colours the wired fields as soon as the form loads. Edited
            // text flows back to the property when the control validates, which is the WinForms
            // default.
            tbCode.DataBindings.Add("Text", organization, "Code");
            tbDisplayName.DataBindings.Add("Text", organization, "DisplayName");
            tbPrintName.DataBindings.Add("Text", organization, "PrintName");
            tbAddress.DataBindings.Add("Text", organization, "Address");
            tbAddressBusiness.DataBindings.Add("Text", organization, "AddressBusiness");
            tbIdentityNumber.DataBindings.Add("Text", organization, "IdentityNumber");
            tbTaxNumber.DataBindings.Add("Text", organization, "TaxNumber");
            tbRegistrationNumber.DataBindings.Add("Text", organization, "RegistrationNumber");
            tbUniqueCode.DataBindings.Add("Text", organization, "UniqueCode");
            // These SelectedValue bindings depend on the data sources above. A DirectorID or
            // AccountantID of 0 selects the placeholder row.
            cbDirector.DataBindings.Add("SelectedValue", organization, "DirectorID");
            cbAccountant.DataBindings.Add("SelectedValue", organization, "AccountantID");
            tbPhone.DataBindings.Add("Text", organization, "Phone");
            tbEmail.DataBindings.Add("Text", organization, "Email");
            tbBankName.DataBindings.Add("Text", organization, "BankName");
            tbBankCode.DataBindings.Add("Text", organization, "BankCode");
            tbBankSWIFT.DataBindings.Add("Text", organization, "BankSWIFT");
            tbBankAccount.DataBindings.Add("Text", organization, "BankAccount");
            tbBankAccount2.DataBindings.Add("Text", organization, "BankAccount2");
            tbClassifierCode.DataBindings.Add("Text", organization, "ClassifierCode");
            tbPublicCode.DataBindings.Add("Text", organization, "PublicCode");
            cbVatsGroups.DataBindings.Add("SelectedValue", organization, "VatGroupID");
            cbTaxSystem.DataBindings.Add("SelectedValue", organization, "TaxSystemID");
            tbNote.DataBindings.Add("Text", organization, "Note");
            // Status is used directly as the list index. Status 0 selects the first designer item
            // ("hidden") and 1 the second ("available").
            cbStatus.DataBindings.Add("SelectedIndex", organization, "Status");
            // In Edit mode the auto-code box and its picture box are disabled, so an existing
            // record's code cannot be regenerated from here.
            chbAutoCode.Enabled = !(TypeChange == (int)LormeVan.BusinesLogic.TypesChanges.Edit);
            pbCheck.Enabled = !(TypeChange == (int)LormeVan.BusinesLogic.TypesChanges.Edit);
            chbAutoCode.Enabled = !(TypeChange == (int)LormeVan.BusinesLogic.TypesChanges.Edit);
            tbCode.Select();
            // The caption shows the display name as loaded. CheckData keeps it current as the name
            // is edited.
            Text = string.Format("Организация: {0}", tbDisplayName.Text);
            // Runs last, after the bindings. For a new or copied record, restoring a checked
            // auto-code box can then replace the bound Code through chbAutoCode_CheckedChanged.
            Deserializing();
        }

         /// <summary>
        /// Отображает символы только цифр. Все посторонние знаки будут удаленны.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnlyNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
             // Codes 22, 3 and 24 are explicitly let through. Any other character outside 48–57,
             // the digits '0' to '9', is swallowed unless it is 8, backspace. For example, 'a'
             // (97) is dropped and '5' (53) reaches the box.
             if (e.KeyChar == 22 || e.KeyChar == 3 || e.KeyChar == 24) { e.Handled = false; }
             else if ((e.KeyChar <= 47 || e.KeyChar >= 58) && e.KeyChar != 8) e.Handled = true;
        }

        /// <summary>
        /// Обрабатывает все возможные ситуации связанные сохранением данных
        /// </summary>
        private void Save()
        {
            // CheckDataSave both validates and marks the offending fields. On failure, setting
            // DialogResult to None keeps the modal dialog open so the user can correct the
            // highlighted fields.
            if (!CheckDataSave())
            {
                this.DialogResult = DialogResult.None;
                LormeVan.BusinesLogic.AppLogs.MessageLog("Данные заполнены не верно. Некорректные поля подсвечены красным цветом.", LormeVan.BusinesLogic.ELogStatus.Error, true);
               
            }
            else
            {
                // TypeChange picks the persistence call. Add and Copy both insert a new record;
                // Edit updates the existing one.
                switch ((LormeVan.BusinesLogic.TypesChanges)TypeChange)
                {
                    case LormeVan.BusinesLogic.TypesChanges.Add:
                    case LormeVan.BusinesLogic.TypesChanges.Copy:
                        // Only a null result from AddOrganization counts as failure. The dialog
                        // then stays open with an error message, and any non-null result is
                        // treated as success.
                        if (organization.AddOrganization() == null)
                        {
                            LormeVan.BusinesLogic.AppLogs.MessageLog("Создание организации завершилось не успешно. Возможна проблема с доступом к базе данных.", LormeVan.BusinesLogic.ELogStatus.Error, true);
                            this.DialogResult = DialogResult.None;
                        }
                        else
                        {
                            LormeVan.BusinesLogic.ApplicationLog.AddRecord($"Создана организация [{organization.DisplayName}]", LormeVan.BusinesLogic.ELogStatus.Information, "TeltaRex Commerce");
                            // A non-None DialogResult closes the modal dialog and hands OK back to
                            // the caller.
                            this.DialogResult = DialogResult.OK;
                        }
                        break;
                    case LormeVan.BusinesLogic.TypesChanges.Edit:
                        if (organization.UpdateOrganization() == null)
                        {
                            LormeVan.BusinesLogic.AppLogs.MessageLog("Обновление данных по организации завершилось не успешно. Возможна проблема с доступом к базе данных.", LormeVan.BusinesLogic.ELogStatus.Error, true);
                            this.DialogResult = DialogResult.None;
                        }
                        else
                        {
                            LormeVan.BusinesLogic.ApplicationLog.AddRecord($"Редакция организации [{organization.DisplayName}]", LormeVan.BusinesLogic.ELogStatus.Information, "TeltaRex Commerce");
                            this.DialogResult = DialogResult.OK;
                        }
                        break;
                    // For any other TypeChange value, nothing is saved and DialogResult keeps its
                    // current value.
                    default: return;
                }
            }
        }

        /// <summary>
        /// Нажатие кнопки сохранения данных
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The designer gives the Save button no DialogResult of its own. The dialog therefore
            // closes only when Save sets OK.
            Save();
        }

        /// <summary>
        /// Обработка события установки переключателя
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbAutoCode_CheckedChanged(object sender, EventArgs e)
        {
            // On an edit restored by Deserializing, the restored checkbox state must not overwrite
            // the bound code, so focus is the only effect.
            if (IsFirstStart)
            {
                tbCode.Focus();
            }
            else
            {
                // Checking fills the code from GetMaxCode. The TextChanged event and the explicit
                // CheckData call then validate it. Because the code is now non-empty, CheckData
                // disables the box and picture box, so it cannot be unchecked until the code is
                // cleared by hand.
                if (chbAutoCode.Checked)
                {
                    tbCode.Text = organization.GetMaxCode();
                    CheckData(tbCode);
                    tbDisplayName.Focus();
                }
                else
                {
                    // Clearing the code fires TextChanged. CheckData then flags the empty code
                    // and, outside Edit mode, re-enables the box.
                    tbCode.Text = string.Empty;
                    tbCode.Focus();
                }
            }
        }

        /// <summary>
        /// Нажатие кнопки отмены данных
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog without saving. FormClosing still runs, so the window state is
            // written anyway.
            this.DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Обработка события изменения текста юридического адреса
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbAddressBusiness_TextChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Обработка событие клавиатуры
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Позволяет нажимать на ESC
            // Frm должен иметь свойту KeyPreview = true
            base.OnKeyDown(e);
            // Esc sets Cancel, which closes the modal dialog. F9 takes the same Save path as the
            // button, including staying open when the checks fail.
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (e.KeyCode == Keys.F9)
            {
                Save();
            }
        }

        /// <summary>
        /// Получает данные из интернет службы о записе по ИНН организации
        /// </summary>
        /// <returns></returns>
        private bool GetDataOrganization()
        {
            // Looks up the text currently in the INN box, not organization.IdentityNumber. The
            // first suggestion's address, KPP, OGRN, short name and full name go into both the
            // controls and organization. It returns false when there is no suggestion or any
            // exception occurs, and the exception is logged.
            try
            {
                var response = ((SuggestClientSync)api).FindParty(tbIdentityNumber.Text);
                if (response.suggestions.Count == 0 || response == null) return false;
                var party = response.suggestions[0];
                if (party == null) return false;
                // A missing address yields null. Assigning null to a TextBox gives empty text, so
                // AddressBusiness receives an empty string.
                tbAddressBusiness.Text = party.data.address?.value;
                organization.AddressBusiness = tbAddressBusiness.Text;
                // Each assignment fires TextChanged, so the KPP and name checks run on the new
                // values. Because the name box normally does not have focus during a lookup, the
                // short name does not get mirrored over the full print name set below.
                tbTaxNumber.Text = party.data.kpp;
                organization.TaxNumber = tbTaxNumber.Text;
                tbRegistrationNumber.Text = party.data.ogrn;
                organization.RegistrationNumber = tbRegistrationNumber.Text;
                tbDisplayName.Text = party.data.name.short_with_opf;
                organization.DisplayName = tbDisplayName.Text;
                tbPrintName.Text = party.data.name.full_with_opf;
                organization.PrintName = tbPrintName.Text;
                return true;
            }
            catch (Exception fe)
            {
                BusinesLogic.AppLogs.MessageLog(fe, "Метод [GetDataOrganization]", BusinesLogic.ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Получает данные из интернет службы о записе по БИК банка организации
        /// </summary>
        /// <param name="BankCode">БИК банка организации</param>
        private void GetDataBank(string BankCode)
        {
            // Shared by the BIK and SWIFT lookups: the query is whatever string the caller passes,
            // and up to 5 suggestions are requested. Only the first suggestion is used. It fills
            // the payment name, BIC, SWIFT, correspondent account and OKPO in both the controls
            // and organization. Exceptions are logged without a message to the user, and callers
            // get no result to report.
            try
            {
                var response = ((SuggestClientSync)api).SuggestBank(BankCode, 5);
                // An empty suggestion list makes this index throw. The catch below logs that, and
                // no field is changed.
                var bankSuggestion = response.suggestions[0];
                if (bankSuggestion != null)
                {
                    tbBankName.Text = bankSuggestion.data.name.payment;
                    organization.BankName = tbBankName.Text;
                    tbBankCode.Text = bankSuggestion.data.bic;
                    organization.BankCode = tbBankCode.Text;
                    tbBankSWIFT.Text = bankSuggestion.data.swift;
                    organization.BankSWIFT = tbBankSWIFT.Text;
                    tbBankAccount2.Text = bankSuggestion.data.correspondent_account;
                    organization.BankAccount2 = tbBankAccount2.Text;
                    tbPublicCode.Text = bankSuggestion.data.okpo;
                    organization.PublicCode = tbPublicCode.Text;
                }
            }
            catch (Exception fe)
            {
                BusinesLogic.AppLogs.MessageLog(fe, "Метод [GetDataBank]", BusinesLogic.ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Нажатие кнопки Обновление данных ИНН для получение данных из интернет службы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetData_Click(object sender, EventArgs e)
        {
            // Only 10- or 12-character INNs are sent. Any other length does nothing and shows no
            // message; for example, "12345" is ignored and "1234567890" is looked up.
            if (tbIdentityNumber.Text.Length == 10 || tbIdentityNumber.Text.Length == 12)
            {             
                if (!GetDataOrganization()) BusinesLogic.AppLogs.MessageLog("К сожалению не удалось найти указанный ИНН.", BusinesLogic.ELogStatus.Error, true);
            }

        }

        /// <summary>
        /// Обработка события нажатие клавиши в поле для получение данных из интернет службы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the code box with 10 or 12 characters treats that text as an INN.
            // It is copied into the INN box and organization, looked up, and then the code is
            // cleared. The lookup result is ignored, so a failed search shows no message here.
            // Clearing the code makes CheckData flag it as empty and uncheck auto-code.
            if (e.KeyCode != Keys.Return) return;
            if (tbCode.Text.Length == 10 || tbCode.Text.Length == 12)
            {
                tbIdentityNumber.Text = tbCode.Text;
                organization.IdentityNumber = tbCode.Text;
                GetDataOrganization();
                tbCode.Text = string.Empty;
            }
        }

        /// <summary>
        /// Обработка события нажатие клавиши в поле для получение данных из интернет службы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbIdentityNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            // The same length rule and failure message as the lookup button, triggered by Enter
            // instead of a click.
            if (tbIdentityNumber.Text.Length == 10 || tbIdentityNumber.Text.Length == 12)
            {
                if (!GetDataOrganization()) BusinesLogic.AppLogs.MessageLog("К сожалению не удалось найти указанный ИНН.", BusinesLogic.ELogStatus.Error, true);
            }
        }

        /// <summary>
        /// Обработка события нажатие кнопки в поле для получение данных из интернет службы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetDataBankCode_Click(object sender, EventArgs e)
        {
            // BIK lookups need exactly 9 characters, matching the length rule in CheckData and
            // CheckDataSave.
            if (tbBankCode.Text.Length == 9)
            {
                GetDataBank(tbBankCode.Text);
            }
        }

        /// <summary>
        /// Обработка события нажатие клавиши в поле для получение данных из интернет службы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbBankCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            if (tbBankCode.Text.Length == 9)
            {
                GetDataBank(tbBankCode.Text);
            }
        }

        /// <summary>
        /// Обработка события нажатие клавиши в поле для получение данных из интернет службы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbSWIFT_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            // SWIFT lookups accept 8 or 11 characters and send the SWIFT text through the same
            // bank query as a BIK.
            if (tbBankSWIFT.Text.Length == 8 || tbBankSWIFT.Text.Length == 11)
            {
                GetDataBank(tbBankSWIFT.Text);
            }
        }

        /// <summary>
        /// Обработка события нажатие кнопки в поле для получение данных из интернет службы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetDataBankSWIFT_Click(object sender, EventArgs e)
        {
            if (tbBankSWIFT.Text.Length == 8 || tbBankSWIFT.Text.Length == 11)
            {
                GetDataBank(tbBankSWIFT.Text);
            }
        }

        /// <summary>
        /// Нажатие на метку, для выбора правильного формата для кода
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbCheck_Click(object sender, EventArgs e)
        {
            // Toggling the check box runs chbAutoCode_CheckedChanged as if the user had clicked
            // it. The picture box is disabled in Edit mode and whenever the code is non-empty.
            chbAutoCode.Checked = chbAutoCode.Checked ? false : true;
        }

        /// <summary>
        /// Выполняет проверку заполняемых данных будут ли они корректными 
        /// </summary>
        /// <param name="c"></param>
        private void CheckData(Control c)
        {

            // Checks are chosen by the control's Name string. Renaming a designer control drops
            // its checks without any error. Fields not wired to TextBox_TextChanged, such as the
            // phone and note boxes, are never checked here.
            if (c.Name == "tbCode")
            {
                // An empty code re-enables auto-code outside Edit mode and unchecks it. A
                // non-empty code locks both auto-code controls.
                if (string.IsNullOrWhiteSpace(c.Text))
                {
                    pbCheck.Enabled = !(TypeChange == (int)LormeVan.BusinesLogic.TypesChanges.Edit);
                    chbAutoCode.Enabled = !(TypeChange == (int)LormeVan.BusinesLogic.TypesChanges.Edit);
                    chbAutoCode.Checked = false;
                }
                else
                {
                    pbCheck.Enabled = false;
                    chbAutoCode.Enabled = false;
                }
                // Each non-conflicting row paints the box white, and the first conflict paints it
                // salmon and stops. The final colour therefore shows whether any other row uses
                // this code. Example: rows {ID 1, "A"} and {ID 2, "B"}, editing ID 1 and typing
                // "B": row 1 is skipped as the same ID, turning the box white, then row 2 matches
                // and the box turns salmon. With no rows the colour is unchanged.
                foreach (DataRowView DRVRow in bsOrganizations)
                {

                    if (((organization.ID != (int)DRVRow["ID"]) && (DRVRow["Code"].ToString() == c.Text)) || string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = System.Drawing.Color.LightSalmon;
                        ttOrganizationsEdit.SetToolTip(c, "Код дублируется или не указан!");
                        break;
                    }

                    else
                    {
                        c.BackColor = System.Drawing.Color.White;
                        ttOrganizationsEdit.SetToolTip(c, "");
                    }
                }
            }

            else if (c.Name == "tbDisplayName")
            {
                // The caption follows the display name on every change, whether typed or set by a
                // lookup.
                this.Text = string.Format("Организация: {0}", tbDisplayName.Text);
                // Only while the user is typing in the name box is the print name mirrored, and
                // the mirror fires the print-name check in turn. Changes from bindings or lookups
                // leave the print name alone.
                if (tbDisplayName.Focused)
                {
                    tbPrintName.Text = tbDisplayName.Text;
                    organization.PrintName = tbDisplayName.Text;
                }
                foreach (DataRowView DRVRow in bsOrganizations)
                {
                    // The emptiness test sits inside the row loop, so an empty name is flagged
                    // only when bsOrganizations has at least one row.
                    if (string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = System.Drawing.Color.LightSalmon;
                        ttOrganizationsEdit.SetToolTip(c, "Имя не указано!");
                        break;
                    }
                    else if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["DisplayName"].ToString() == c.Text) && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = System.Drawing.Color.LightSalmon;
                        ttOrganizationsEdit.SetToolTip(c, "Имя дублируется");
                        break;
                    }
                    

                    else
                    {
                        c.BackColor = System.Drawing.Color.White;
                        ttOrganizationsEdit.SetToolTip(c, "");
                    }
                }
            }

            else if (c.Name == "tbPrintName")
            {
                foreach (DataRowView DRVRow in bsOrganizations)
                {
                    // Same pattern as the display name: empty is flagged on the first row, and a
                    // match in another row's PrintName stops the loop in salmon.
                    if (string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = System.Drawing.Color.LightSalmon;
                        ttOrganizationsEdit.SetToolTip(c, "Имя для печати не указано!");
                        break;
                    }
                    else if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["PrintName"].ToString() == c.Text) && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = System.Drawing.Color.LightSalmon;
                        ttOrganizationsEdit.SetToolTip(c, "Имя дублируется");
                        break;
                    }             
                    else
                    {
                        c.BackColor = System.Drawing.Color.White;
                        ttOrganizationsEdit.SetToolTip(c, "");
                    }
                }
            }

            else if (c.Name == "tbIdentityNumber")
            {
                // An empty INN is allowed and shown green without any format or duplicate check.
                if (string.IsNullOrWhiteSpace(c.Text))
                {
                    c.BackColor = System.Drawing.Color.LightGreen;
                    ttOrganizationsEdit.SetToolTip(c, string.Empty);
                    return;
                }
                else
                {
                    // IsValidINN decides the format. Its message becomes the tooltip, and the
                    // duplicate search is skipped.
                    if (!BusinesLogic.Validations.IsValidINN(c.Text, out var message, false))
                    {
                        c.BackColor = System.Drawing.Color.LightSalmon;
                        ttOrganizationsEdit.SetToolTip(c, message);
                        return;
                    }
                    foreach (DataRowView DRVRow in bsOrganizations)
                    {
                        // An INN counts as a duplicate only when the other row has no KPP.
                        // Example: another row with INN "1234567890" and KPP "123456789" does not
                        // conflict, but the same INN with an empty KPP does.
                        if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["IdentityNumber"].ToString() == c.Text) && string.IsNullOrWhiteSpace(DRVRow["TaxNumber"].ToString()))
                        {
                            c.BackColor = System.Drawing.Color.LightSalmon;
                            ttOrganizationsEdit.SetToolTip(c, "ИНН дублируется");
                            break;
                        }
                        else
                        {
                            c.BackColor = System.Drawing.Color.LightGreen;
                            ttOrganizationsEdit.SetToolTip(c, string.Empty);
                        }
                    }
                }
                
            }
            else if (c.Name == "tbTaxNumber")
            {
                // While typing, any length other than 9 is flagged, including an empty KPP. The
                // save check, however, accepts an empty KPP.
                if (c.Text.Length == 9)
                {
                    foreach (DataRowView DRVRow in bsOrganizations)
                    {
                        if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["TaxNumber"].ToString() == c.Text) && !string.IsNullOrWhiteSpace(c.Text))
                        {
                            c.BackColor = System.Drawing.Color.LightSalmon;
                            ttOrganizationsEdit.SetToolTip(c, "КПП дублируется");
                            break;
                        }
                        else
                        {
                            c.BackColor = System.Drawing.Color.White;
                            ttOrganizationsEdit.SetToolTip(c, "");
                        }
                    }
                }
                else
                {
                    c.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(c, "Не корректный КПП. Длинна должна быть 9 символов.");
                }
            } 
            else if (c.Name == "tbEmail")
            {
                // Accepts either a quoted local part or dot-separated characters ending in a
                // letter or digit before '@'. The domain must be a bracketed dotted IPv4 literal
                // or labels ending in a 2–17 character top-level part, and case is ignored.
                string pattern = @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
               @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$";
                // Empty text fails the pattern, so an empty email shows salmon while typing, even
                // though the save check skips empty emails.
                if (System.Text.RegularExpressions.Regex.IsMatch(c.Text, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    foreach (DataRowView DRVRow in bsOrganizations)
                    {
                        if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["Email"].ToString() == c.Text) && !string.IsNullOrWhiteSpace(c.Text))
                        {
                            c.BackColor = System.Drawing.Color.LightSalmon;
                            ttOrganizationsEdit.SetToolTip(c, "Email дублируется!");
                            break;
                        }
                        else
                        {
                            c.BackColor = System.Drawing.Color.White;
                            ttOrganizationsEdit.SetToolTip(c, "");
                        }
                    }
                }
                else
                {
                    c.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(c, "Не корректный Email!");
                }
            }
            else if (c.Name == "tbUniqueCode")
            {
                foreach (DataRowView DRVRow in bsOrganizations)
                {
                    // Empty unique codes never conflict, because the match also requires non-blank
                    // text.
                    if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["UniqueCode"].ToString() == c.Text) && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = System.Drawing.Color.LightSalmon;
                        ttOrganizationsEdit.SetToolTip(c, "Уникальный код дублируется!");                
                        break;
                    }                  
                    else
                    {
                        c.BackColor = System.Drawing.Color.White;
                        ttOrganizationsEdit.SetToolTip(c, "");
                    }
                }
            }
            else if (c.Name == "tbBankAccount")
            {
                foreach (DataRowView DRVRow in bsOrganizations)
                {
                    if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["BankAccount"].ToString() == c.Text) && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = System.Drawing.Color.LightSalmon;
                        ttOrganizationsEdit.SetToolTip(c, "Расчетный счёт дублируется дублируется!");
                        break;
                    }
                    else
                    {
                        c.BackColor = System.Drawing.Color.White;
                        ttOrganizationsEdit.SetToolTip(c, "");
                    }
                }
            }
            else if (c.Name == "tbBankSWIFT")
            {
                // SWIFT and BIK are only length-checked here, with no duplicate search. Empty text
                // is flagged salmon.
                if (c.Text.Length == 8 || c.Text.Length == 11)
                {
                    c.BackColor = System.Drawing.Color.LightGreen;
                    ttOrganizationsEdit.SetToolTip(c, "");
                }
                else
                {
                    c.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(c, "Не корректный SWIFT. Длинна должна быть 8 или 11 символов.");
                }
            }
            else if (c.Name == "tbBankCode")
            {
                if (c.Text.Length == 9)
                {
                    c.BackColor = System.Drawing.Color.LightGreen;
                    ttOrganizationsEdit.SetToolTip(c, "");
                }
                else
                {
                    c.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(c, "Не корректный БИК. Длинна должна быть 9 символов.");
                }
            }
            else if (c.Name == "tbAddressBusiness")
            {
                // While the user types the legal address, it is copied into the actual-address box
                // and organization.Address. Lookup-filled addresses are not copied.
                if (tbAddressBusiness.Focused)
                {
                    tbAddress.Text = tbAddressBusiness.Text;
                    organization.Address = tbAddressBusiness.Text;
                }
            }
        }

        /// <summary>
        /// Обработка события указания текста в полях
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Every text box wired to TextChanged in the designer lands here. The sender is cast
            // to Control so CheckData can dispatch by its Name.
            CheckData(sender as Control);
        }

        /// <summary>
        /// Выполняет проверку заполняемых данных будут ли они корректными при нажатие на сохранение
        /// </summary>
        /// <returns></returns>
        private bool CheckDataSave()
        {
            // Result starts true, and each failing check sets it false, selects the field's tab
            // and focuses the field. Later failures override the tab and focus, so the last
            // failing check decides what the user sees. All checks sit inside the row loop: they
            // repeat once per row, and with no rows none of them runs and true is returned.
            bool Result = true;
            string pattern = @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
            @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$";
            foreach (DataRowView DRVRow in bsOrganizations)
            {
                // A duplicate or empty code is replaced by GetMaxCode and rechecked against the
                // current row. Only if it still conflicts or is empty does the save fail. Example:
                // typing "A" when another row has "A" swaps in the GetMaxCode value, and the save
                // passes this check if that value differs from "A".
                if (((organization.ID != (int)DRVRow["ID"]) && (DRVRow["Code"].ToString() == tbCode.Text)) || string.IsNullOrWhiteSpace(tbCode.Text))
                {
                    tbCode.Text = organization.GetMaxCode();
                    if (((organization.ID != (int)DRVRow["ID"]) && (DRVRow["Code"].ToString() == tbCode.Text)) || string.IsNullOrWhiteSpace(tbCode.Text))
                    {
                        tbCode.BackColor = System.Drawing.Color.LightSalmon;
                        ttOrganizationsEdit.SetToolTip(tbCode, "Код дублируется или не указан!");
                        tcMain.SelectedTab = tpGeneral;
                        tbCode.Focus();
                        Result = false;
                    }
                }


                // An empty display name fails the save.
                if (string.IsNullOrWhiteSpace(tbDisplayName.Text))
                {
                    tbDisplayName.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbDisplayName, "Имя не указано!");
                    tcMain.SelectedTab = tpGeneral;
                    tbDisplayName.Focus();
                    Result = false;

                }
                else if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["DisplayName"].ToString() == tbDisplayName.Text) && !string.IsNullOrWhiteSpace(tbDisplayName.Text))
                {
                    // A duplicate display name is only highlighted: Result is not changed, so the
                    // save still proceeds. The same applies to duplicate print names, duplicate
                    // INN and KPP, and email problems below.
                    tbDisplayName.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbDisplayName, "Имя дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbDisplayName.Focus();
                }

                if (string.IsNullOrWhiteSpace(tbPrintName.Text))
                {
                    tbPrintName.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbPrintName, "Имя для печати не указано!");
                    tcMain.SelectedTab = tpGeneral;
                    tbPrintName.Focus();
                    Result = false;

                }
                else if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["PrintName"].ToString() == tbPrintName.Text) && !string.IsNullOrWhiteSpace(tbPrintName.Text))
                {
                    tbPrintName.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbPrintName, "Имя для печати дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbPrintName.Focus();
                }
                // Uses the same INN duplicate rule as CheckData, so a conflict exists only when
                // the other row has no KPP, and it is only a warning. A non-empty INN that
                // IsValidINN rejects does fail the save.
                if ((organization.ID != (int)DRVRow["ID"]) && DRVRow["IdentityNumber"].ToString() == tbIdentityNumber.Text && string.IsNullOrWhiteSpace(DRVRow["TaxNumber"].ToString()) && !string.IsNullOrWhiteSpace(tbIdentityNumber.Text))
                {
                    tbIdentityNumber.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbIdentityNumber, "ИНН дублируется");
                    tcMain.SelectedTab = tpGeneral;
                    tbIdentityNumber.Focus();
                }
                else if(!String.IsNullOrWhiteSpace(tbIdentityNumber.Text) && !BusinesLogic.Validations.IsValidINN(tbIdentityNumber.Text, out var message, false))
                {
                    tbIdentityNumber.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbIdentityNumber, message);
                    tcMain.SelectedTab = tpGeneral;
                    tbIdentityNumber.Focus();
                    Result = false;
                }
                // A duplicate KPP only warns. A non-empty KPP that is not 9 characters fails, and
                // an empty KPP passes.
                if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["TaxNumber"].ToString() == tbTaxNumber.Text) && !string.IsNullOrWhiteSpace(tbTaxNumber.Text))
                {
                    tbTaxNumber.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbTaxNumber, "КПП дублируется");
                    tcMain.SelectedTab = tpGeneral;
                    tbTaxNumber.Focus();
                }

                else if(!String.IsNullOrWhiteSpace(tbTaxNumber.Text) && tbTaxNumber.Text.Length != 9)
                {
                    tbTaxNumber.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbTaxNumber, "Не корректный КПП. Длинна должна быть 9 символов.");
                    tcMain.SelectedTab = tpGeneral;
                    tbTaxNumber.Focus();
                    Result = false;
                }

                // A duplicate or malformed email highlights the field and switches to the contacts
                // tab, but the save is not blocked. An empty email is skipped.
                if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["Email"].ToString() == tbEmail.Text) && !string.IsNullOrWhiteSpace(tbEmail.Text))
                {
                    tbEmail.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbEmail, "Email дублируется!");
                    tcMain.SelectedTab = tpContacts;
                    tbEmail.Focus();
                }
                else if (!System.Text.RegularExpressions.Regex.IsMatch(tbEmail.Text, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase) && !string.IsNullOrWhiteSpace(tbEmail.Text))
                {
                    tbEmail.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbEmail, "Не корректный Email!");
                    tcMain.SelectedTab = tpContacts;
                    tbEmail.Focus();
                }
                // Unlike the name checks, duplicate unique codes and duplicate settlement accounts
                // fail the save.
                if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["UniqueCode"].ToString() == tbUniqueCode.Text) && !string.IsNullOrWhiteSpace(tbUniqueCode.Text))
                {
                    tbUniqueCode.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbUniqueCode, "Уникальный код дублируется!");
                    tcMain.SelectedTab = tpAdvanced;
                    tbUniqueCode.Focus();
                    Result = false;
                }
                if ((organization.ID != (int)DRVRow["ID"]) && (DRVRow["BankAccount"].ToString() == tbBankAccount.Text) && !string.IsNullOrWhiteSpace(tbBankAccount.Text))
                {
                    tbBankAccount.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbBankAccount, "Расчетный счёт дублируется дублируется!");
                    tcMain.SelectedTab = tpBank;
                    tbBankAccount.Focus();
                    Result = false;
                }
                // BIK and SWIFT fail only when non-empty with the wrong length: 9 for BIK, 8 or 11
                // for SWIFT.
                if (!string.IsNullOrWhiteSpace(tbBankCode.Text) && tbBankCode.Text.Length != 9)
                {
                    tbBankCode.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbBankCode, "Не корректный БИК. Длинна должна быть 9 символов.");
                    tcMain.SelectedTab = tpBank;
                    tbBankCode.Focus();
                    Result = false;
                }
                if (!string.IsNullOrWhiteSpace(tbBankSWIFT.Text) && (tbBankSWIFT.Text.Length != 8 && tbBankSWIFT.Text.Length != 11))
                {
                    tbBankSWIFT.BackColor = System.Drawing.Color.LightSalmon;
                    ttOrganizationsEdit.SetToolTip(tbBankSWIFT, "Не корректный SWIFT. Длинна должна быть 8 или 11 символов.");
                    tcMain.SelectedTab = tpBank;
                    tbBankSWIFT.Focus();
                    Result = false;
                }
            }
            return Result;
        }

        /// <summary>
        /// Событие закрытие формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FOrganizationsEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether by OK, Cancel, Esc or the window frame, so the state is
            // saved even when nothing else is.
            Serializing();
        }
        /// <summary>
        /// Сериализция данных формы для последующего  использования для удобства работы пользователя
        /// </summary> 
        private void Serializing()
        {
            // Only the auto-code flag and the window location are stored. Errors are logged rather
            // than thrown, so a failed write never stops the form from closing.
            try
            {
                BusinesLogic.SerializationData serialization = new BusinesLogic.SerializationData()
                {
                    FormEdit = new BusinesLogic.FormEdit()
                    {
                        AutoCode = chbAutoCode.Checked,
                        LocationX = this.Location.X,
                        LocationY = this.Location.Y
                    }
                };
                var json = Newtonsoft.Json.JsonConvert.SerializeObject(serialization,Formatting.Indented);
                // The path is plain concatenation of the serialization folder, the form's Name and
                // ".json", so any separator must come from GetPathSerialization. The previous file
                // is overwritten.
                System.IO.File.WriteAllText(BusinesLogic.Paths.GetPathSerialization + this.Name + ".json", json);
            }
            catch (Exception fe)
            {
                BusinesLogic.AppLogs.MessageLog(fe, "Ошибка сериализация формы Организации.", BusinesLogic.ELogStatus.Information, false, true);
            }
        }
        /// <summary>
        /// Дессериализация данных формы для последующего  использования для удобства работы пользователя
        /// </summary> 
        private void Deserializing()
        {
            try
            {
                // Uses the same path as Serializing, so each form type keeps a single state file.
                string path = BusinesLogic.Paths.GetPathSerialization + this.Name + ".json";
                
                var fileJson = new System.IO.FileInfo(path);
                // Without a file, the form keeps the designer position, an unchecked auto-code box
                // and IsFirstStart false.
                if (!fileJson.Exists) return;
                
                string json = System.IO.File.ReadAllText(path);
                var serialization= Newtonsoft.Json.JsonConvert.DeserializeObject<BusinesLogic.SerializationData>(json);
                if (serialization == null) return;
               
                this.Location = new System.Drawing.Point(serialization.FormEdit.LocationX, serialization.FormEdit.LocationY);
                // IsFirstStart is decided before Checked is set, so the CheckedChanged handler
                // already sees it. Example: an edit with a saved AutoCode of true only focuses the
                // code field. A new record with the same saved value fills the code from
                // GetMaxCode.
                switch ((BusinesLogic.TypesChanges)this.TypeChange)
                {
                    case BusinesLogic.TypesChanges.Add:
                    case BusinesLogic.TypesChanges.Copy:
                        this.IsFirstStart = false;
                        break;
                    default:
                        this.IsFirstStart = true;
                        break;
                }
                
                // If the saved value equals the current state, such as false on a fresh form,
                // CheckedChanged does not fire and nothing else changes.
                chbAutoCode.Checked = serialization.FormEdit.AutoCode;
            }
            catch (Exception fe)
            {
                // Any read or parse failure, including malformed JSON or a missing FormEdit
                // section, is logged, and the form opens with whatever was already applied.
                BusinesLogic.AppLogs.MessageLog(fe, "Ошибка десериализация формы Организации.", BusinesLogic.ELogStatus.Information, false, true);
            }
        }
    }
}
