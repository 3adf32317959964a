/*
 * Runs the add, copy and edit dialog for a single user: the fields are bound straight to the
 * User_v2 instance, and bsUsers views user.CacheData so every check can compare the typed values
 * against all the other users. Load fills the object and role lists, adds the bindings, locks
 * fields by the current role in SecurityLoad, then restores the window position and the auto-code
 * setting from a JSON file. While typing, CheckData colours one field at a time. Save runs
 * CheckDataSave over every row before calling AddUser or UpdateUser, and sets DialogResult only
 * when that call succeeds. FormClosing writes the JSON file back.
 */
using Dadata;
using Dadata.Model;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FUsersEdit : Form
    {
        /// <summary>
        /// The record being edited. The bindings made in Load write into it on each change, and
        /// Save persists it.
        /// </summary>
        private User_v2 user;
        /// <summary>
        /// Views user.CacheData. SecurityLoad filters it briefly, and CheckData and CheckDataSave
        /// loop over its DataRowView rows to find duplicates.
        /// </summary>
        private BindingSource bsUsers = new BindingSource();
        /// <summary>
        /// Holds a TypesChanges value. Add and Copy both create a new user, and Update enables the
        /// edit-only restrictions. The caller must set it before the form loads, because Load and
        /// Deserializing read it.
        /// </summary>
        public int TypeChange = 0;
        public int GroupID = 1;      // Группа, где создаём нового пользователя.
        public bool isIncorrectData = true;        // Для проверки корректности данных.
        /// <summary>
        /// While true, checking chbAutoCode only moves focus to tbCode and does not generate a
        /// code. Deserializing sets it to true for every mode except Add and Copy, and the shown
        /// code never sets it back to false.
        /// </summary>
        private bool IsFirstStart = false;

        // Для ФИО по ИНН
        public SuggestClient api { get; set; }

        /// <summary>
        /// Инициализация переменных
        /// </summary>
        /// <param name="user"></param>
        public FUsersEdit(User_v2 user)
        {
            // The data source is assigned before InitializeComponent, so bsUsers already has rows
            // by the time the designer's TextChanged handlers can first call CheckData.
            this.user = user;

            // Create new datasource object and assign it to the binding source.
            bsUsers.DataSource = user.CacheData;

            // Initialize the components (controls).
            InitializeComponent();
        }

        /// <summary>
        /// Creates the suggestion client used by GetData. Load calls it first, so api is set before
        /// any INN lookup.
        /// </summary>
        public void SetUp()
        {
            api = new SuggestClient("<dadata-api-key>", "https://suggestions.dadata.ru/suggestions/api/4_1/rs");
        }

        /// <summary>
        /// The order matters here: the lists get their data sources before the SelectedValue
        /// bindings are added, and Deserializing runs after the bindings, so a restored auto-code
        /// check writes its generated code through tbCode into user.
        /// </summary>
        private void FUsersEdit_Load(object sender, EventArgs e)
        {
            SetUp();

            // An extra row with ID 0 and DisplayName "Все" is added to the object list. Its Status
            // is set to 1 so that it passes the Status > 0 filter applied afterwards, and EndEdit
            // commits it.
            cbObjects.ValueMember = "ID";
            cbObjects.DisplayMember = "DisplayName";
            DataView v1 = Object_v2.GetObjects().DefaultView;
            DataRowView r1 = v1.AddNew();
            r1["ID"] = 0;
            r1["DisplayName"] = "Все";
            r1["Status"] = 1;
            r1.EndEdit();
            v1.RowFilter = "Status > 0";
            cbObjects.DataSource = v1;

            cbRoles.ValueMember = "ID";
            cbRoles.DisplayMember = "RoleName";
            // Only roles whose ID is at least the current session's RoleID are listed. For
            // example, with RoleID 2 the list offers roles 2, 3 and higher, never role 1.
            DataView v = user.GetRolesBase().DefaultView;
            v.RowFilter = string.Format("ID >= {0}", CurrentSettings_v2.RoleID);
            cbRoles.DataSource = v;

            // Binding the fields
            tbCode.DataBindings.Add("Text", user, "Code", false, DataSourceUpdateMode.OnPropertyChanged);
            // With OnPropertyChanged, each edit is pushed into user at once, so the generator
            // handlers, CheckDataSave and AddUser/UpdateUser all work from what is shown on
            // screen.
            tbDisplayName.DataBindings.Add("Text", user, "DisplayName", false, DataSourceUpdateMode.OnPropertyChanged);
            tbPrintName.DataBindings.Add("Text", user, "PrintName", false, DataSourceUpdateMode.OnPropertyChanged);
            tbPosition.DataBindings.Add("Text", user, "Position", false, DataSourceUpdateMode.OnPropertyChanged);
            tbPassport.DataBindings.Add("Text", user, "Passport", false, DataSourceUpdateMode.OnPropertyChanged);
            tbAddress.DataBindings.Add("Text", user, "Address", false, DataSourceUpdateMode.OnPropertyChanged);
            tbUniqueCode.DataBindings.Add("Text", user, "UniqueCode", false, DataSourceUpdateMode.OnPropertyChanged);
            tbPhone.DataBindings.Add("Text", user, "Phone", false, DataSourceUpdateMode.OnPropertyChanged);
            tbEmail.DataBindings.Add("Text", user, "Email", false, DataSourceUpdateMode.OnPropertyChanged);
            tbCardNumber.DataBindings.Add("Text", user, "CardNumber", false, DataSourceUpdateMode.OnPropertyChanged);
            mtbPassword.DataBindings.Add("Text", user, "Password", false, DataSourceUpdateMode.OnPropertyChanged);
            tbNote.DataBindings.Add("Text", user, "Note", false, DataSourceUpdateMode.OnPropertyChanged);
            cbRoles.DataBindings.Add("SelectedValue", user, "RoleID", false, DataSourceUpdateMode.OnPropertyChanged);
            cbObjects.DataBindings.Add("SelectedValue", user, "ObjectID", false, DataSourceUpdateMode.OnPropertyChanged);
            dtpBirthday.DataBindings.Add("Value", user, "Birthday", false, DataSourceUpdateMode.OnPropertyChanged);
            // cbStatus has two fixed items, so its SelectedIndex is the Status value itself: index
            // 0 is "Скрытый" and index 1 is "Доступен".
            cbStatus.DataBindings.Add("SelectedIndex", user, "Status", false, DataSourceUpdateMode.OnPropertyChanged);

            // An existing user keeps its code, so the auto-code checkbox and the picture box that
            // toggles it are enabled only when TypeChange is not Update.
            chbAutoCode.Enabled = TypeChange != (int)TypesChanges.Update ? true : false;
            pbCheck.Enabled = TypeChange != (int)TypesChanges.Update ? true : false;

            SecurityLoad();         // Загружаем контроль доступа. Черная магия в действии

            // Sets the title once here. After this, CheckData refreshes it each time the display
            // name changes.
            this.Text = string.Format("Пользователь: {0}", tbDisplayName.Text);

            // Десериализация
            Deserializing();

            // Runs last so that it overrides any focus set by the chbAutoCode handler during
            // Deserializing. An empty code gets focus first, otherwise the name field does.
            if (string.IsNullOrWhiteSpace(tbCode.Text))
                tbCode.Select();
            else tbDisplayName.Select();
        }

        /// <summary>
        /// Applies two rules. First, if this user is the single active user with RoleID 1, editing
        /// stops its status and role from being changed. Second, a session with RoleID above 3 gets
        /// most fields disabled, and when editing someone else it cannot change anything, including
        /// saving.
        /// </summary>
        private void SecurityLoad()
        {
            // The filter is temporary. It is only used for the count on the next line and is
            // removed before any duplicate check iterates bsUsers.
            bsUsers.Filter = string.Format("RoleID = 1 AND Status = 1");

            // This is true only when exactly one row has RoleID 1 and Status 1 and the edited user
            // has RoleID 1. In Update mode that user's status and role combos are then disabled;
            // in other modes they stay enabled.
            if (bsUsers.Count == 1 && user.RoleID == 1)
            {
                cbStatus.Enabled = TypeChange != (int)TypesChanges.Update ? true : false;
                cbRoles.Enabled = TypeChange != (int)TypesChanges.Update ? true : false;
            }

            // Проверки на дубли выполняются по всем пользователям
            bsUsers.RemoveFilter();

            if (CurrentSettings_v2.RoleID > 3)
            {
                tbCode.Enabled = false;
                tbPosition.Enabled = false;
                tbUniqueCode.Enabled = false;
                tbCardNumber.Enabled = false;
                tbNote.Enabled = false;
                cbObjects.Enabled = false;
                dtpBirthday.Enabled = false;
                cbStatus.Enabled = false;
                cbRoles.Enabled = false;
                btnGenerateCardNumber.Enabled = false;
                // A restricted session editing another user also loses the password, name, contact
                // fields and the Save button. The only way left out of the form is Cancel or
                // Escape.
                if (CurrentSettings_v2.ActiveUserID != user.ID)
                {
                    mtbPassword.Enabled = false;
                    chbShowPassword.Enabled = false;
                    btnGeneratePassword.Enabled = false;
                    tbDisplayName.Enabled = false;
                    tbPrintName.Enabled = false;
                    tbAddress.Enabled = false;
                    tbEmail.Enabled = false;
                    tbPhone.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    // When editing their own record, the user keeps the name, password and contact
                    // fields but cannot change their own status.
                    cbStatus.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Setting DialogResult to OK closes a modal dialog. Setting it to None keeps the form open
        /// after a failed validation or a failed database call, so the user can correct the data
        /// and retry.
        /// </summary>
        private void Save()
        {
            // CheckDataSave highlights the problem fields and switches to their tab, so this step
            // only has to block the save and show the warning.
            if (!CheckDataSave())
            {
                DialogResult = DialogResult.None;
                AppLogs.MessageLog("Данные заполнены не верно. Некорректные поля подсвечены красным цветом.", ELogStatus.Warning, isShow: true);
                return;
            }

            switch ((TypesChanges)TypeChange)
            {
                case TypesChanges.Add:
                case TypesChanges.Copy:
                    // Add and Copy both insert a new record, and a null return from AddUser is
                    // treated as failure.
                    if (user.AddUser() == null)
                    {
                        AppLogs.MessageLog("Создание пользователя завершилось не успешно. Возможна проблема с доступом к базе данных.", ELogStatus.Warning, isShow: true);
                        DialogResult = DialogResult.None;
                    }
                    else
                    {
                        ApplicationLog.AddRecord(string.Format("Создан пользователь [{0}]", user.DisplayName), ELogStatus.Information, "TeltaRex Commerce");
                        DialogResult = DialogResult.OK;
                    }
                    break;
                case TypesChanges.Update:
                    if (user.UpdateUser() == null)
                    {
                        AppLogs.MessageLog("Обновление данных пользователя завершилось не успешно. Возможна проблема с доступом к базе данных.", ELogStatus.Warning, isShow: true);
                        DialogResult = DialogResult.None;
                    }
                    else
                    {
                        // Обновление данных текущего активного пользователя
                        if (CurrentSettings_v2.ActiveUserID == user.ID)
                        {
                            // When the signed-in user edits their own record, the user list is
                            // reloaded and the session's ActiveUser, ObjectID and
                            // ObjectDisplayName are refreshed from the saved values.
                            User_v3.GetUsers();
                            CurrentSettings_v2.ActiveUser = new User_v3 { ID = user.ID }.GetUser();
                            // Reads the combo box rather than user.ObjectID. Both hold the same
                            // value through the SelectedValue binding.
                            CurrentSettings_v2.ObjectID = (int)cbObjects.SelectedValue;
                            CurrentSettings_v2.ObjectDisplayName = cbObjects.Text;
                        }

                        ApplicationLog.AddRecord(string.Format("Редакция пользователя [{0}]", user.DisplayName), ELogStatus.Information, "TeltaRex Commerce");
                        DialogResult = DialogResult.OK;
                    }
                    break;
                default:
                    break;
            }
        }
        // Save
        private void btnSave_Click(object sender, EventArgs e)
        {
            // btnSave has no DialogResult of its own in the designer, so the form closes only when
            // Save sets OK.
            Save();
        }

        /// <summary>
        /// Для того чтобы скрыть или показать содержимое поля пароля.
        /// </summary>
        private void chbShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            // The toggle is driven by the masked box's current state, not by
            // chbShowPassword.Checked. Either change of the checkbox flips the mask and swaps the
            // caption between "Скрыть" and "Показать".
            if (mtbPassword.UseSystemPasswordChar == true)
            {
                mtbPassword.UseSystemPasswordChar = false;
                chbShowPassword.Text = "Скрыть";
            }
            else
            {
                mtbPassword.UseSystemPasswordChar = true;
                chbShowPassword.Text = "Показать";
            }
        }

        /// <summary>
        /// This handler runs both on user clicks and when Deserializing restores the saved Checked
        /// value. Setting Checked to the value it already has raises no event.
        /// </summary>
        private void chbAutoCode_CheckedChanged(object sender, EventArgs e)
        {
            if (IsFirstStart)
            {
                tbCode.Select();
            }
            else
            {
                if (chbAutoCode.Checked)
                {
                    // GetMaxCode supplies the new code. The card number is then derived from it
                    // with "971" followed by the code padded to five digits: code 42 gives
                    // "97100042", and a non-numeric code gives "97100001". A code of six or more
                    // digits is not cut, so 123456 gives "971123456".
                    tbCode.Text = user.GetMaxCode();
                    tbCardNumber.Text = int.TryParse(tbCode.Text, out int s) ? string.Format("971{0:d5}", s) : "97100001";
                    user.CardNumber = tbCardNumber.Text;

                    // Проверка кода
                    CheckData(tbCode);
                    tbDisplayName.Select();
                }
                else
                {
                    // Unchecking clears the code. Because tbCode's TextChanged calls CheckData,
                    // the now-empty code is marked as missing.
                    tbCode.Text = string.Empty;
                    tbCode.Select();
                }
            }
        }

        private void tbDisplayName_TextChanged(object sender, EventArgs e)
        {
            CheckData(sender as Control);
        }
        /// <summary>
        /// Passwords shorter than 4 characters are only flagged and never reach CheckData, so the
        /// duplicate check starts at the fourth character. Longer ones turn green first, and
        /// CheckData may then turn them salmon.
        /// </summary>
        private void mtbPassword_TextChanged(object sender, EventArgs e)
        {
            if (mtbPassword.Text.Length < 4)
            {
                mtbPassword.BackColor = Color.LightSalmon;
                ttUsersEdit.SetToolTip(mtbPassword, "Не безопасный пароль. Укажите не меньше 4 символов");
            }
            else
            {
                mtbPassword.BackColor = Color.LightGreen;
                ttUsersEdit.SetToolTip(mtbPassword, "");
                CheckData(sender as Control);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On a modal form this closes the dialog without saving. Any values already pushed
            // into user through the bindings remain in the object.
            DialogResult = DialogResult.Cancel;
        }

        private void btnGenerateCardNumber_Click(object sender, EventArgs e)
        {
            // Uses the same derivation as the auto-code handler, then runs the duplicate check on
            // the new card number.
            tbCardNumber.Text = int.TryParse(tbCode.Text, out int s) ? string.Format("971{0:d5}", s) : "97100001";
            user.CardNumber = tbCardNumber.Text;

            // Проверка кода
            CheckData(tbCardNumber);
        }

        private void btnGeneratePassword_Click(object sender, EventArgs e)
        {
            // GetSecureRandom(1, 9999) returns a value from 1 to 9998, and "d4" pads it with
            // zeros: 7 becomes "0007". The password is assigned to user directly as well as to the
            // box.
            mtbPassword.Text = string.Format("{0:d4}", GetSecureRandom(1, 9999));
            user.Password = mtbPassword.Text;

            // Checking chbShowPassword raises its CheckedChanged, which unmasks the field, so the
            // generated password is visible right away.
            if (mtbPassword.UseSystemPasswordChar)
            {
                chbShowPassword.Checked = true;
            }
        }

        /// <summary>
        /// Криптостойкое случайное число в диапазоне [minValue, maxValue).
        /// </summary>
        private static int GetSecureRandom(int minValue, int maxValue)
        {
            // Draws four random bytes, reads them as an unsigned 32-bit value, and maps it into
            // the range with modulo. For example, min 1 and max 9999 give 1 + value % 9998. The
            // upper bound is excluded.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                rng.GetBytes(buffer);
                uint value = BitConverter.ToUInt32(buffer, 0);
                return minValue + (int)(value % (uint)(maxValue - minValue));
            }
        }

        #region ИНН - Данные по организации
        /// <summary>
        /// Looks up the INN typed in tbUniqueCode through the suggestion client and copies the
        /// management name of the first match into the display name. Any failure, including an
        /// empty suggestion list or an unset api, is caught and passed to AppLogs.
        /// </summary>
        private void GetData()
        {
            try
            {
                SuggestResponse<Party> result = api.FindParty(tbUniqueCode.Text);

                // Indexing [0] throws when nothing matched. The catch below handles that case, so
                // the null test covers only a null entry.
                Suggestion<Party> party = result.suggestions[0];
                if (party != null)
                {
                    // Setting the text raises tbDisplayName_TextChanged, so the new name is
                    // checked for duplicates and written to user through its binding.
                    tbDisplayName.Text = party.data.management.name;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e);
            }
        }
        #endregion

        /// <summary>
        /// The designer sets KeyPreview, so the form receives these keys even while a child control
        /// has focus.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (e.KeyCode == Keys.F9)
            {
                // F9 saves with the same validation and outcome as the Save button.
                Save();
            }
        }

        private void tbUniqueCode_KeyDown(object sender, KeyEventArgs e)
        {
            // The lookup runs only on Enter and only for 10- or 12-character input; other lengths
            // are ignored without a message.
            if (e.KeyCode == Keys.Return)
            {
                // ИНН юрлиц кол символов 10; ИРП кол-во символов 12.
                if (tbUniqueCode.Text.Length == 10 || tbUniqueCode.Text.Length == 12)
                {
                    GetData();
                }
            }
        }

        /// <summary>
        /// Used by tbUniqueCode. Typed characters other than digits and Backspace (8) are
        /// swallowed, while the three clipboard control codes are let through.
        /// </summary>
        private void OnlyNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 22 || e.KeyChar == 3 || e.KeyChar == 24)    // Ctrl+V и Ctrl+C и Ctrl+X
            {
                e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Clicking the box beside the checkbox flips it, which runs chbAutoCode_CheckedChanged
        /// exactly as a direct click would.
        /// </summary>
        private void pbCheck_Click(object sender, EventArgs e)
        {
            chbAutoCode.Checked = chbAutoCode.Checked ? false : true;
        }
        /// <summary>
        /// Validates one control, chosen by its Name, and shows the result as its back colour and
        /// tooltip. Most branches loop over every row in bsUsers: they stop at the first
        /// conflicting row and otherwise reset to the normal colour on each pass. When bsUsers has
        /// no rows, those branches leave the colour unchanged.
        /// </summary>
        private void CheckData(Control c)
        {
            if (c.Name == "tbCode")
            {
                // An empty code re-enables auto-code (except in Update mode) and unchecks it. A
                // typed code disables both controls, so a manual code cannot be replaced by
                // accident.
                if (string.IsNullOrWhiteSpace(c.Text))
                {
                    pbCheck.Enabled = TypeChange != (int)TypesChanges.Update ? true : false;
                    chbAutoCode.Enabled = TypeChange != (int)TypesChanges.Update ? true : false;
                    chbAutoCode.Checked = false;
                }
                else
                {
                    pbCheck.Enabled = false;
                    chbAutoCode.Enabled = false;
                }

                foreach (DataRowView r in bsUsers)
                {
                    // The edited user's own row is skipped by ID, so keeping an unchanged code is
                    // not a conflict. An empty code is flagged on the first row, whatever that row
                    // holds.
                    if ((user.ID != (int)r["ID"] && r["Code"].ToString() == c.Text) || string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttUsersEdit.SetToolTip(c, "Код дублируется или не указан!");
                        break;
                    }
                    c.BackColor = Color.White;
                    ttUsersEdit.SetToolTip(c, "");
                    continue;
                }
            }
            else if (c.Name == "tbDisplayName")
            {
                // The window title follows the display name as it is typed.
                this.Text = "Пользователь: " + tbDisplayName.Text;
                foreach (DataRowView r in bsUsers)
                {
                    if (string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttUsersEdit.SetToolTip(c, "Имя не указано!");
                        break;
                    }
                    else if (user.ID != (int)r["ID"] && r["DisplayName"].ToString() == c.Text && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttUsersEdit.SetToolTip(c, "Имя дублируется");
                        break;
                    }
                    c.BackColor = Color.White;
                    ttUsersEdit.SetToolTip(c, "");
                    continue;
                }
            }
            else if (c.Name == "tbPrintName")
            {
                foreach (DataRowView r in bsUsers)
                {
                    if (string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttUsersEdit.SetToolTip(c, "Имя для печати не указано!");
                        break;
                    }
                    else if (user.ID != (int)r["ID"] && r["PrintName"].ToString() == c.Text && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttUsersEdit.SetToolTip(c, "Имя дублируется");
                        break;
                    }
                    c.BackColor = Color.White;
                    ttUsersEdit.SetToolTip(c, "");
                    continue;
                }
            }
            else if (c.Name == "mtbPassword")
            {
                foreach (DataRowView r in bsUsers)
                {
                    // Each other user's stored password is decrypted and compared with the typed
                    // text, so the same password cannot be shared between users.
                    if ((user.ID != (int)r["ID"] && Crypto.Decrypt(r["Password"].ToString(), "<passphrase>", "<salt>", "SHA1", 2, "<init-vector>", 256) == c.Text) || string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttUsersEdit.SetToolTip(c, "Пароль дублируется или не указан!");
                        break;
                    }
                    c.BackColor = Color.LightGreen;
                    ttUsersEdit.SetToolTip(c, "");
                    continue;
                }
            }
            else if (c.Name == "tbUniqueCode")
            {
                // The INN field is optional. It must pass Validations.IsValidINN, which returns
                // its error text in s for the tooltip, and only a valid INN is checked for
                // duplicates.
                if (!string.IsNullOrWhiteSpace(c.Text))
                {
                    if (Validations.IsValidINN(c.Text, out string s, true))
                    {
                        foreach (DataRowView r in bsUsers)
                        {
                            if (user.ID != (int)r["ID"] && r["UniqueCode"].ToString() == c.Text)
                            {
                                c.BackColor = Color.LightSalmon;
                                ttUsersEdit.SetToolTip(c, "Уникальный код (ИНН) дублируется!");
                                break;
                            }
                            c.BackColor = Color.White;
                            ttUsersEdit.SetToolTip(c, "");
                            continue;
                        }
                    }
                    else
                    {
                        c.BackColor = Color.LightSalmon;
                        ttUsersEdit.SetToolTip(c, s);
                    }
                }
                else
                {
                    c.BackColor = Color.White;
                    ttUsersEdit.SetToolTip(c, "");
                }
            }
            else if (c.Name == "tbCardNumber")
            {
                // An empty card number is never a duplicate, and the same holds for email in the
                // next branch. Both fields are optional.
                foreach (DataRowView r in bsUsers)
                {
                    if (user.ID != (int)r["ID"] && r["CardNumber"].ToString() == c.Text && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttUsersEdit.SetToolTip(c, "Номер карты дублируется!");
                        break;
                    }
                    c.BackColor = Color.White;
                    ttUsersEdit.SetToolTip(c, "");
                    continue;
                }
            }
            else if (c.Name == "tbEmail")
            {
                foreach (DataRowView r in bsUsers)
                {
                    if (user.ID != (int)r["ID"] && r["Email"].ToString() == c.Text && !string.IsNullOrWhiteSpace(c.Text))
                    {
                        c.BackColor = Color.LightSalmon;
                        ttUsersEdit.SetToolTip(c, "Email дублируется!");
                        break;
                    }
                    c.BackColor = Color.White;
                    ttUsersEdit.SetToolTip(c, "");
                    continue;
                }
            }
        }

        /// <summary>
        /// Runs on each save and repeats every check against each other user's row. A field fails
        /// if any row conflicts with it. A blocking problem sets r to false, and the last failing
        /// check decides which tab and field get the focus.
        /// </summary>
        private bool CheckDataSave()
        {
            bool r = true;

            foreach (DataRowView rr in bsUsers)
            {

                // A duplicate or empty code is replaced with GetMaxCode and then rechecked against
                // the same row only. It fails only if the new code is still blank or clashes with
                // that row.
                if ((user.ID != (int)rr["ID"] && rr["Code"].ToString() == tbCode.Text) || string.IsNullOrWhiteSpace(tbCode.Text))
                {
                    tbCode.Text = user.GetMaxCode();
                    if ((user.ID != (int)rr["ID"] && rr["Code"].ToString() == tbCode.Text) || string.IsNullOrWhiteSpace(tbCode.Text))
                    {
                        tbCode.BackColor = Color.LightSalmon;
                        ttUsersEdit.SetToolTip(tbCode, "Код дублируется или не указан!");
                        tcMain.SelectedTab = tpGeneral;
                        tbCode.Focus();
                        r = false;
                    }
                }

                if (string.IsNullOrWhiteSpace(tbDisplayName.Text))
                {
                    tbDisplayName.BackColor = Color.LightSalmon;
                    ttUsersEdit.SetToolTip(tbDisplayName, "Имя не указано!");
                    tcMain.SelectedTab = tpGeneral;
                    tbDisplayName.Focus();
                    r = false;
                }
                else if (user.ID != (int)rr["ID"] && rr["DisplayName"].ToString() == tbDisplayName.Text && !string.IsNullOrWhiteSpace(tbDisplayName.Text))
                {
                    // A duplicate display name, and likewise a duplicate print name below, is only
                    // highlighted and focused. Unlike an empty name, it leaves r unchanged, so the
                    // save continues.
                    tbDisplayName.BackColor = Color.LightSalmon;
                    ttUsersEdit.SetToolTip(tbDisplayName, "Имя дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbDisplayName.Focus();
                }

                if (string.IsNullOrWhiteSpace(tbPrintName.Text))
                {
                    tbPrintName.BackColor = Color.LightSalmon;
                    ttUsersEdit.SetToolTip(tbPrintName, "Имя для печати не указано!");
                    tcMain.SelectedTab = tpGeneral;
                    tbPrintName.Focus();
                    r = false;
                }
                else if (user.ID != (int)rr["ID"] && rr["PrintName"].ToString() == tbPrintName.Text && !string.IsNullOrWhiteSpace(tbPrintName.Text))
                {
                    tbPrintName.BackColor = Color.LightSalmon;
                    ttUsersEdit.SetToolTip(tbPrintName, "Имя для печати дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbPrintName.Focus();
                }

                // The password must be non-empty and must not decrypt-match another user's stored
                // password. Blocking here mirrors the live check in CheckData.
                if ((user.ID != (int)rr["ID"] && Crypto.Decrypt(rr["Password"].ToString(), "<passphrase>", "<salt>", "SHA1", 2, "<init-vector>", 256) == mtbPassword.Text) || string.IsNullOrWhiteSpace(mtbPassword.Text))
                {
                    mtbPassword.BackColor = Color.LightSalmon;
                    ttUsersEdit.SetToolTip(mtbPassword, "Пароль дублируется или не указан!");
                    tcMain.SelectedTab = tpGeneral;
                    mtbPassword.Focus();
                    r = false;
                }

                if (user.ID != (int)rr["ID"] && rr["UniqueCode"].ToString() == this.tbUniqueCode.Text && !string.IsNullOrWhiteSpace(tbUniqueCode.Text))
                {
                    tbUniqueCode.BackColor = Color.LightSalmon;
                    ttUsersEdit.SetToolTip(tbUniqueCode, "Уникальный код (ИНН) дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbUniqueCode.Focus();
                    // A duplicate INN asks for confirmation instead of blocking outright. Because
                    // this runs inside the row loop, the question is asked once for each matching
                    // row, and answering No to any of them fails the save.
                    if (MessageBox.Show("Уникальный код (ИНН) дублируется! Желаете продолжить?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        r = false;
                }

                // ИНН: с 1 января 2014 г. индивидуальные предприниматели получили право использовать ИНН организации, принявшей их на учет.
                if (!string.IsNullOrWhiteSpace(tbUniqueCode.Text) && !Validations.IsValidINN(tbUniqueCode.Text, out string s, true))
                {
                    tbUniqueCode.BackColor = Color.LightSalmon;
                    ttUsersEdit.SetToolTip(tbUniqueCode, s);
                    tcMain.SelectedTab = tpGeneral;
                    tbUniqueCode.Focus();
                    r = false;
                }

                // Card number and email duplicates block the save. The email error switches to the
                // second tab, where that field sits.
                if (user.ID != (int)rr["ID"] && rr["CardNumber"].ToString() == tbCardNumber.Text && !string.IsNullOrWhiteSpace(tbCardNumber.Text))
                {
                    tbCardNumber.BackColor = Color.LightSalmon;
                    ttUsersEdit.SetToolTip(tbCardNumber, "Номер карты дублируется!");
                    tcMain.SelectedTab = tpGeneral;
                    tbCardNumber.Focus();
                    r = false;
                }

                if (user.ID != (int)rr["ID"] && rr["Email"].ToString() == tbEmail.Text && !string.IsNullOrWhiteSpace(tbEmail.Text))
                {
                    tbEmail.BackColor = Color.LightSalmon;
                    ttUsersEdit.SetToolTip(tbEmail, "Email дублируется!");
                    tcMain.SelectedTab = tpAdvanced;
                    tbEmail.Focus();
                    r = false;
                }
            }

            // The empty-field checks sit inside the loop, so when bsUsers has no rows none of them
            // runs and the method returns true.
            return r;
        }

        /// <summary>
        /// Shared TextChanged handler for code, print name, INN, card number and email. CheckData
        /// picks the rule from the sender's Name.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            CheckData(sender as Control);
        }

        /// <summary>
        /// Fills the password only while it is empty. It uses code + last two digits of the current
        /// year + code; for example, code 15 and a year ending in 30 give "153015". When the code
        /// is empty, GetMaxCode supplies it, but tbCode itself is left empty.
        /// </summary>
        private void tsmiGenCodeType1_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(mtbPassword.Text)) return;
            if (string.IsNullOrWhiteSpace(tbCode.Text))
            {
                string s = user.GetMaxCode();
                mtbPassword.Text = string.Format("{0}{1}{2}", s, DateTime.Now.Year.ToString().Substring(2, 2), s);
            }
            else
            {
                mtbPassword.Text = string.Format("{0}{1}{2}", tbCode.Text, DateTime.Now.Year.ToString().Substring(2, 2), tbCode.Text);
            }

            user.Password = mtbPassword.Text;

            if (mtbPassword.UseSystemPasswordChar)
                chbShowPassword.Checked = true;
        }

        /// <summary>
        /// Does the same as btnGeneratePassword_Click: it sets a zero-padded four-digit random
        /// password, writes it to user and unmasks the field.
        /// </summary>
        private void tsmiPasswordRandom_Click(object sender, EventArgs e)
        {
            mtbPassword.Text = string.Format("{0:d4}", GetSecureRandom(1, 9999));
            user.Password = mtbPassword.Text;

            if (mtbPassword.UseSystemPasswordChar)
            {
                chbShowPassword.Checked = true;
            }
        }

        /// <summary>
        /// Also fills only an empty password: the code followed by the birthday as yyMMdd, so code
        /// 15 gives "15" plus six date digits. The birthday comes from dtpBirthday as shown, so an
        /// untouched picker supplies whatever date it currently displays.
        /// </summary>
        private void tsmiGenCodeType2_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(mtbPassword.Text)) return;
            if (string.IsNullOrWhiteSpace(tbCode.Text))
            {
                string s = user.GetMaxCode();
                mtbPassword.Text = string.Format("{0}{1}", s, dtpBirthday.Value.ToString("yyMMdd"));
            }
            else
            {
                mtbPassword.Text = string.Format("{0}{1}", tbCode.Text, dtpBirthday.Value.ToString("yyMMdd"));
            }

            user.Password = mtbPassword.Text;

            if (mtbPassword.UseSystemPasswordChar)
                chbShowPassword.Checked = true;
        }

        #region Canvas

        // Как пользоватьься сериализацией.
        // 1) подключить библиотеку
        // 2) написать класс модели - SerializationData 
        // 3) в FormClosing () реазиловать сохранение
        // 4) в FormLoad () реализовать загрузку
        private void FUsersEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves on every close path, whether Save, Cancel, Escape or the window button.
            Serializing();
        }

        /// <summary>
        /// Записываем настройки при выходе.
        /// </summary>
        private void Serializing()
        {
            try
            {
                // Only the auto-code choice and the window position are saved. None of the user's
                // data is written.
                SerializationData serializedStatus = new SerializationData()
                {
                    FormEdit = new FormEdit()
                    {
                        AutoCode = chbAutoCode.Checked,
                        LocationX = this.Location.X,
                        LocationY = this.Location.Y
                    }
                };

                string jsonData = JsonConvert.SerializeObject(serializedStatus, Formatting.Indented);
                // The file name comes from the form's Name, so it is FUsersEdit.json under the
                // serialization path. Deserializing reads the same name back.
                File.WriteAllText(Paths.GetPathSerialization + this.Name + ".json", jsonData);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализация формы пользователя");
            }
        }

        /// <summary>
        /// Загружаем последние настройки.
        /// </summary>
        private void Deserializing()
        {
            // When the file is missing, or its JSON deserializes to null, nothing is restored and
            // IsFirstStart keeps its initial false. Any read or parse error is logged instead of
            // interrupting Load.
            try
            {
                string path = Paths.GetPathSerialization + this.Name + ".json";
                FileInfo fileInfo = new FileInfo(path);
                if (!fileInfo.Exists) return;

                string json = File.ReadAllText(path);
                var model = JsonConvert.DeserializeObject<SerializationData>(json);
                if (model == null) return;

                this.Location = new Point(model.FormEdit.LocationX, model.FormEdit.LocationY);
                // IsFirstStart must be set before Checked on the next lines. It decides whether
                // restoring a checked box generates a new code (Add and Copy) or only moves focus
                // (every other mode).
                switch ((TypesChanges)TypeChange)
                {
                    case TypesChanges.Copy:
                    case TypesChanges.Add:
                        IsFirstStart = false;
                        break;
                    default:
                        IsFirstStart = true;
                        break;
                }
                // This fires chbAutoCode_CheckedChanged only when the saved value differs from the
                // current one, which starts unchecked. So a saved true in Add mode generates a
                // code and card number at once.
                chbAutoCode.Checked = model.FormEdit.AutoCode;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Ошибка десериализация формы пользователя");
            }
        }

        #endregion
    }
}
