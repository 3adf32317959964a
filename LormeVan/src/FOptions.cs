/*
 * Builds a settings dialog that shows each entry of CurrentSettings_v2.All as a label plus one
 * editor control in a two-column table, with the editor chosen from the setting's Type and
 * ControlType. The top tabs choose a group, the left tabs built by PreparingSettingGroups choose a
 * sub-group, and the search box filters by translated name; each of these rebuilds the table
 * through BuildCofigTable. Every editor carries its Setting in Tag, and Parameter_TextChanged
 * writes each edit straight back into that object. The "..." button specs and the plain buttons
 * open pickers through Parameter_Click and BtnParameter_Click. Save then persists local and global
 * settings, backs up the config file and, when common design is on, publishes the FrontVisual
 * group to shared configuration.
 */
using AutoUpdaterDotNET;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using ZalvaLio.Models;

namespace LormeVan
{
    /// <summary>
    /// Modal settings form; DialogResult becomes OK only after Save succeeds, and callers read
    /// IsChange afterwards.
    /// </summary>
    public class FOptions : ThemeForm
    {
        /// <summary>
        /// Set to true by Save when the Country or Language setting no longer matches
        /// CurrentSettings_v2.Country or CurrentSettings_v2.Language; nothing in this form resets
        /// it to false.
        /// </summary>
        public bool IsChange;
        public string activeGroupName;
        /// <summary>
        /// Fixed at construction. When true, the left navigator column is collapsed,
        /// BuildCofigTable lists only FrontVisual settings, and Save skips publishing them to
        /// shared configuration.
        /// </summary>
        private readonly bool isCommonDesign;

        /// <summary>
        /// InitializeComponent must run before TranslateUI because it creates the controls being
        /// captioned; PreparingGlobalOptions is called with true here, whereas BuildCofigTable
        /// calls it with false before listing global options.
        /// </summary>
        public FOptions(bool isCommonDesign = false)
        {
            this.isCommonDesign = isCommonDesign;
            InitializeComponent();

            TranslateUI();
            Setting.PreparingGlobalOptions(true);

            if (isCommonDesign)
            {
                // Zero width hides knLeft in column 0; the caption suffix is appended after
                // TranslateUI so it extends the already translated Text.
                tlpMain.ColumnStyles[0].Width = 0;
                lblCaption.Text = Text + " " + Resources.Lang.Визуальные;
            }
        }
             
        #region Настройки

        /// <summary>
        /// Перевод интерфейса
        /// </summary>
        private void TranslateUI() 
        {
            // Text is assigned first because lblCaption copies it on the next line.
            Text = Resources.Lang.Настройки;
            lblCaption.Text = Text;
            kbClose.Text = Resources.Lang.Закрыть;
            kbSave.Text = Resources.Lang.СохранитьИЗакрыть;
            kpFavorites.Text = Resources.Lang.Избранные;
            kpMain.Text = Resources.Lang.Основные;
            kpFront.Text = Resources.Lang.Фронт;
            kpOthers.Text = Resources.Lang.Other;
            lblMessage.Text = Resources.Lang.СовпаденийНеНайдено;
            ktbSearch.CueHint.CueHintText = Resources.Lang.ФильтрНастроек;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds WS_EX_COMPOSITED, which makes Windows paint the form and all child controls
                // double-buffered, so rebuilding many rows in the table does not flicker.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Метод добавляет текст (label) таблице
        /// </summary>
        private void AddLabel(Setting setting, TableLayoutPanel tlp, int indexRow, string toolTip = "")
        {
            // The fixed width of 200 matches the absolute first column of tlpCommon, and the 32
            // height matches the row height set in BuildCofigTable.
            Label label = new Label
            {
                Margin = new Padding(0),
                Width = 200,
                Height = 32,
                AutoSize = false,
                Name = "lbl" + setting.Name,
                TextAlign = ContentAlignment.MiddleLeft
            };

            label.Text = setting.TranslateName;

            // Only BuildCofigTable's global-options loop passes a tooltip, so only database-stored
            // options get the Wheat background and a hover hint.
            if (!string.IsNullOrWhiteSpace(toolTip))
            {
                label.BackColor = Color.Wheat;
                ttMain.SetToolTip(label, toolTip);
            }

            tlp.Controls.Add(label, 0, indexRow);
        }

        /// <summary>
        /// Every Add* method follows the same pattern: it returns at once unless the setting's Type
        /// and ControlType match, and BuildCofigTable calls all of them for every row. The guards
        /// do not overlap, so at most one editor lands in column 1 of a row. This one handles
        /// editable String settings shown as a text box with a "..." button.
        /// </summary>
        private void AddKrTextBox_v2(Setting setting, TableLayoutPanel tlp, int indexRow)
        {
            if (!(setting.Type == ESettingType.String && setting.ControlType == EControlType.TextBox)) return;

            KryptonTextBox textBox = new KryptonTextBox();
            // The UniqueName "kbs" + setting name is the key Parameter_Click switches on, and the
            // Tag on the spec points back to this box so the picker knows which box to fill.
            textBox.ButtonSpecs.Add(new ButtonSpecAny { Text = "...", UniqueName = "kbs" + setting.Name });
            textBox.ButtonSpecs[0].Tag = textBox;
            textBox.ButtonSpecs[0].Click += new EventHandler(Parameter_Click);
            textBox.Dock = DockStyle.Fill;
            textBox.Name = "tb" + setting.Name;
            // Text is set before TextChanged is subscribed, so filling in the current value
            // neither rewrites the setting nor adds a log entry.
            textBox.Text = setting.Value;
            textBox.Tag = setting;
            textBox.TextChanged += Parameter_TextChanged;

            tlp.Controls.Add(textBox, 1, indexRow);
        }

        private void AddKrTextBoxReadOnly(Setting setting, TableLayoutPanel tlp, int indexRow)
        {
            // Double settings with TextBox control type show a read-only name; their value changes
            // only through the picker in Parameter_Click, which calls SetSetting directly because
            // this box has no TextChanged handler.
            if (!(setting.Type == ESettingType.Double && setting.ControlType == EControlType.TextBox)) return;

            KryptonTextBox textBox = new KryptonTextBox();
            textBox.ButtonSpecs.Add(new ButtonSpecAny { Text = "...", UniqueName = "kbs" + setting.Name });
            textBox.ButtonSpecs[0].Tag = textBox;
            textBox.ButtonSpecs[0].Click += new EventHandler(Parameter_Click);
            textBox.Dock = DockStyle.Fill;
            textBox.ReadOnly = true;
            textBox.Name = "tb" + setting.Name;
            textBox.Tag = setting;

            // Only the three object-reference settings get a display text; for any other name the
            // box stays empty.
            switch (setting.Name)
            {
                case "SelfServiceObjectID":
                case "CookMonitorObject":
                case "ObjectGuestMenu":
                    // The object list is refreshed first, then looked up by the stored ID; for
                    // example a Value of "15" shows the DisplayName of the object whose ID is 15,
                    // or "Не указан" when no object has that ID.
                    Object_v3.GetObjects();
                    Object_v3 selfServiceObject = TeltaRexData.Objects.FirstOrDefault(o => o.ID == setting.Value.ToInt());
                    textBox.Text = selfServiceObject == null ? "Не указан" : selfServiceObject.DisplayName;
                    break;
            }

            tlp.Controls.Add(textBox, 1, indexRow);
        }

        private void AddRangeTime_v2(Setting setting, TableLayoutPanel tlp, int indexRow)
        {
            // RangeTime values are kept as "start-end", for example "09:00-18:00"; the Value must
            // contain a '-' because both halves are read with Split('-').
            if (!(setting.Type == ESettingType.String && setting.ControlType == EControlType.RangeTime)) return;

            FlowLayoutPanel flp = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                Padding = new Padding(0),
                Name = "dtp" + setting.Name,
                Height = 26
            };
            // The panel is placed into the table first, and the two pickers and the splitter label
            // then flow inside it from left to right.
            tlp.Controls.Add(flp, 1, indexRow);

            Control.ControlCollection cs = flp.Controls;

            DateTimePicker dtpMin = new DateTimePicker()
            {
                Format = DateTimePickerFormat.Custom,
                CustomFormat = "HH:mm",
                ShowUpDown = true,
                Text = setting.Value.Split('-')[0],
                Width = 70,
                Name = "dtpMin" + setting.Name,
                Tag = setting
            };

            // Both pickers carry the same Setting in Tag; Parameter_TextChanged uses the "Min" or
            // "Max" in the picker's Name to decide which half of the range to replace.
            cs.Add(dtpMin);

            Label lbl = new Label()
            {
                BackColor = Color.Transparent,
                Margin = new Padding(0),
                AutoSize = false,
                Name = "lbl" + setting.Name + "Splitter",
                TextAlign = ContentAlignment.MiddleLeft,
                Text = " - ",
                Width = 25
            };
            cs.Add(lbl);

            DateTimePicker dtpMax = new DateTimePicker()
            {
                Format = DateTimePickerFormat.Custom,
                CustomFormat = "HH:mm",
                ShowUpDown = true,
                Text = setting.Value.Split('-')[1],
                Width = 70,
                Name = "dtpMax" + setting.Name,
                Tag = setting
            };

            cs.Add(dtpMax);

            // Handlers are attached last so that setting the initial Text above does not fire a
            // write-back.
            dtpMin.ValueChanged += Parameter_TextChanged;
            dtpMax.ValueChanged += Parameter_TextChanged;
        }

        /// <summary>
        /// Метод добавляет строковое поле
        /// </summary>
        private void AddMaskedTextBox_v2(Setting setting, TableLayoutPanel tlp, int indexRow)
        {
            // Any setting with MaskedTextBox control type is treated as a secret. The stored Value
            // is decrypted for editing and masked with the system password character, and
            // Parameter_TextChanged encrypts it again with the same argument list; both calls must
            // stay identical or stored values will no longer decrypt.
            if (!(setting.ControlType == EControlType.MaskedTextBox)) return;

            MaskedTextBox textBox = new MaskedTextBox()
            {
                Dock = DockStyle.Fill,
                Name = "mtb" + setting.Name,
                UseSystemPasswordChar = true,
                Text = Crypto.Decrypt(setting.Value, "CRYPTO_PASSPHRASE", "CRYPTO_SALT", "SHA1", 2, "INIT_VECTOR_16CH", 256),
                Tag = setting
            };

            textBox.TextChanged += Parameter_TextChanged;
            tlp.Controls.Add(textBox, 1, indexRow);
        }

        /// <summary>
        /// Метод добавляет кнопку
        /// </summary>
        private void AddButton_v2(Setting setting, TableLayoutPanel tlp, int indexRow)
        {
            // The button has no value of its own; BtnParameter_Click strips the "btn" prefix from
            // its Name to find the setting and opens the matching dialog.
            if (!(setting.ControlType == EControlType.Button)) return;

            Button button = new Button
            {
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.DarkOrange,
                ForeColor = Color.White,
                Name = "btn" + setting.Name,
                Text = "Нажми меня",
                Dock = DockStyle.Fill,
                Tag = setting
            };

            button.Click += BtnParameter_Click;
            tlp.Controls.Add(button, 1, indexRow);
        }

        /// <summary>
        /// Метод добавляет чекбокс
        /// </summary>
        private void AddCheckbox_v2(Setting setting, TableLayoutPanel tlp, int indexRow)
        {
            // A Boolean setting with ComboBox control type and no value list becomes a checkbox;
            // with a value list, AddComboBox handles it instead.
            if (!(setting.Type == ESettingType.Boolean && setting.ControlType == EControlType.ComboBox)) return;
            if (setting.GetValues().Count > 0) return;

            bool isChecked = setting.Value.ToBool();
            CheckBox ch = new CheckBox()
            {
                Dock = DockStyle.Fill,
                Name = "chb" + setting.Name,
                Checked = isChecked,
                Text = setting.GetBoolText(isChecked),
                Tag = setting
            };

            // The checkbox caption comes from GetBoolText and is refreshed by
            // Parameter_TextChanged, which also stores the state as "1" or "0".
            ch.CheckStateChanged += Parameter_TextChanged;
            tlp.Controls.Add(ch, 1, indexRow);
        }

        /// <summary>
        /// Метод добавляет выпадающий список
        /// </summary>
        private void AddComboBox_v2(Setting setting, TableLayoutPanel tlp, int indexRow)
        {
            // Handles every ComboBox setting that has a value list, whatever its Type; settings
            // whose list is empty fall through to the checkbox, text box or numeric editors.
            if (!(setting.ControlType == EControlType.ComboBox)) return;

            List<ItemSimple> items = setting.GetValues();
            if (items.Count == 0) return;

            ComboBox comboBox = new ComboBox()
            {
                Dock = DockStyle.Fill,
                Name = "cb" + setting.Name,
                Tag = setting
            };

            // The first item's ID selects the mode. With 999 the list is editable and the user may
            // type free text; with 998 it is a fixed list of names; in both cases the stored Value
            // is the name text. Any other first ID binds the items, so the stored Value is the
            // selected item's ID as a string.
            if (items[0].ID == 999)
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                foreach (ItemSimple item in items)
                {
                    comboBox.Items.Add(item.Name);
                }
            }
            else if (items[0].ID == 998)
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                foreach (ItemSimple item in items)
                {
                    comboBox.Items.Add(item.Name);
                }
            }
            else
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.DataSource = items;
                comboBox.ValueMember = "ID";
                comboBox.DisplayMember = "Name";
            }

            // The combo is parented before its value is set, because a data-bound ComboBox only
            // applies SelectedValue once it has a BindingContext from its form.
            tlp.Controls.Add(comboBox, 1, indexRow);

            if (items[0].ID == 998 || items[0].ID == 999)
            {
                comboBox.Text = setting.Value;
            }
            else
            {
                // For example, a Value of "3" selects the bound item whose ID is 3.
                comboBox.SelectedValue = setting.Value.ToInt();
            }

            // SelectionChangeCommitted catches picks from the list and TextChanged catches typing
            // in the editable mode; both are subscribed after the initial value so setup causes no
            // write-back.
            comboBox.SelectionChangeCommitted += Parameter_TextChanged;
            comboBox.TextChanged += Parameter_TextChanged;
        }

        /// <summary>
        /// Метод добавляет строковое поле
        /// </summary>
        private void AddTextBox_v2(Setting setting, TableLayoutPanel tlp, int indexRow)
        {
            // A String setting with ComboBox control type and no value list becomes a plain text
            // box; Parameter_KeyPress limits the characters allowed in a few named boxes.
            if (!(setting.Type == ESettingType.String && setting.ControlType == EControlType.ComboBox)) return;
            if (setting.GetValues().Count > 0) return;

            TextBox textBox = new TextBox
            {
                Dock = DockStyle.Fill,
                Name = "tb" + setting.Name,
                Text = setting.Value,
                Tag = setting
            };

            textBox.TextChanged += Parameter_TextChanged;
            textBox.KeyPress += new KeyPressEventHandler(Parameter_KeyPress);
            tlp.Controls.Add(textBox, 1, indexRow);
        }

        /// <summary>
        /// Метод добавляет объект - число
        /// </summary>
        private void AddNumericUpDown_v2(Setting setting, TableLayoutPanel tlp, int indexRow)
        {
            // A Double setting with ComboBox control type and no value list becomes a spin box
            // bounded by GetMinMax(true) and GetMinMax(false). NumericUpDown throws
            // ArgumentOutOfRangeException if the stored value lies outside those bounds, because
            // Minimum and Maximum are applied before Value in the initializer.
            if (!(setting.Type == ESettingType.Double && setting.ControlType == EControlType.ComboBox)) return;
            if (setting.GetValues().Count > 0) return;

            NumericUpDown numineric = new NumericUpDown
            {
                Dock = DockStyle.Fill,
                Name = "nud" + setting.Name,
                Minimum = setting.GetMinMax(true),
                Maximum = setting.GetMinMax(false),
                Value = setting.Value.ToInt(),
                Tag = setting
            };

            // Parameter_TextChanged stores the spin value converted to a whole number.
            numineric.ValueChanged += Parameter_TextChanged;
            tlp.Controls.Add(numineric, 1, indexRow);
        }

        /// <summary>
        /// Метод строит таблицу настроек
        /// </summary>
        private void BuildCofigTable(string group, string filter = "")
        {
            // Rebuilds the whole editor table on every call. The group selects a tab's settings,
            // "Favorites" selects settings marked IsFavorite, and a non-empty filter searches all
            // groups by translated name and ignores the group. When nothing qualifies, lblMessage
            // is shown instead of the table.
            int rowIndex = 0;
            tlpCommon.Visible = true;
            lblMessage.Visible = false;

            // Strips control-name parts so, for example, "btnMainMenu" becomes "Main"; any group
            // key containing "Menu" loses that text as well.
            group = group.Replace("btn", "").Replace("Menu", "");
            TableLayoutPanel tlp = tlpCommon;
            tlp.RowStyles[0].Height = 32;

            // Layout stays suspended while rows are added, and every exit path below calls
            // ResumeLayout so the table never stays frozen.
            tlp.SuspendLayout();

            // Controls.Clear removes the previous rows and their editors, so no editor from an
            // earlier view stays bound to its Setting on screen.
            tlp.Controls.Clear();

            #region Глобальные настройки

            // Only the Main tab lists database-backed global options first, each with the tooltip
            // label. The extra rowIndex++ after the loop leaves one empty row between them and the
            // local settings.
            if (group == "Main")
            {
                Setting.PreparingGlobalOptions(false);
                foreach (Setting item in Setting.GlobalOptions)
                {
                    AddLabel(item, tlp, rowIndex, "Значение данного параметра хранится в базе данных");
                    // Only AddComboBox is tried for global options, so a global option without a
                    // value list shows just its label.
                    AddComboBox_v2(item, tlp, rowIndex);
                    rowIndex++;
                }
                rowIndex++;
            }

            #endregion

            Setting.GetSort();
            List<Setting> settings;
            // In common-design mode only FrontVisual settings are listed, filtered by name and
            // ignoring the group. Otherwise an empty filter selects favorites or the group, and a
            // non-empty filter searches every group. Matching lowercases both sides, so "звук"
            // matches "Звук ошибки".
            if (isCommonDesign)
            {
                settings = CurrentSettings_v2.All.Where(g => g.TranslateName.ToLower().Contains(filter.ToLower()) && g.Group == "FrontVisual").ToList();
            }
            else
            {
                if (string.IsNullOrWhiteSpace(filter))
                {
                    settings = group.Equals("Favorites") ? CurrentSettings_v2.All.Where(g => g.IsFavorite).ToList() : CurrentSettings_v2.All.Where(g => g.Group == group).ToList();
                }
                else
                {
                    settings = CurrentSettings_v2.All.Where(g => g.TranslateName.ToLower().Contains(filter.ToLower())).ToList();
                }
            }

            // Hides the table and shows the "no matches" label instead of leaving an empty grid.
            if (settings.Count == 0)
            {
                tlpCommon.Visible = false;
                lblMessage.Visible = true;
                tlp.ResumeLayout();
                return;
            }

            // A lone Support result would be skipped by the role check in the loop for
            // non-administrators, so it is reported as "no matches" here.
            if (settings.Count == 1 && settings.FirstOrDefault().Group == "Support" && CurrentSettings_v2.ActiveUser.Role != ERoleName.Администратор)
            {
                tlpCommon.Visible = false;
                lblMessage.Visible = true;
                tlp.ResumeLayout();
                return;
            }

            foreach (Setting setting in settings)
            {
                // Settings flagged IsSpecial or without a group never get a row, and the Support
                // group is shown only to administrators.
                if (setting.IsSpecial || string.IsNullOrWhiteSpace(setting.Group)) continue;
                if (CurrentSettings_v2.ActiveUser.Role != ERoleName.Администратор && setting.Group == "Support") continue;

                // All editor factories are called in turn; because their guards do not overlap, at
                // most one of them adds a control next to the label.
                AddLabel(setting, tlp, rowIndex);
                AddCheckbox_v2(setting, tlp, rowIndex);
                AddComboBox_v2(setting, tlp, rowIndex);
                AddTextBox_v2(setting, tlp, rowIndex);
                AddNumericUpDown_v2(setting, tlp, rowIndex);
                AddButton_v2(setting, tlp, rowIndex);
                AddMaskedTextBox_v2(setting, tlp, rowIndex);
                AddRangeTime_v2(setting, tlp, rowIndex);
                AddKrTextBox_v2(setting, tlp, rowIndex);
                AddKrTextBoxReadOnly(setting, tlp, rowIndex);

                // Placing a control at a row index beyond RowCount makes the TableLayoutPanel add
                // rows as needed, so no row styles need to be created here.
                rowIndex++;
            }

            tlp.ResumeLayout();
        }

        /// <summary>
        /// Handles the "..." button on Krypton text boxes. The button's Tag gives the target box
        /// and its UniqueName selects the action. Writing textBox.Text on an editable box fires
        /// Parameter_TextChanged, which stores the new value; for read-only object boxes the value
        /// is stored with SetSetting instead.
        /// </summary>
        private void Parameter_Click(object sender, EventArgs e)
        {
            ButtonSpecAny button = (ButtonSpecAny)sender;
            KryptonTextBox textBox = (KryptonTextBox)button.Tag;

            switch (button.UniqueName)
            {
                case "kbsSoundGoodPath":
                case "kbsSoundErrorPath":
                case "kbsSoundFinishPath":
                    // Sound paths are stored through PlaySound.ToStoredPath, and the dialog opens
                    // in the folder of the current sound when that folder exists.
                    ofdPath.Filter = "MP3|*.mp3";
                    ofdPath.InitialDirectory = GetSoundInitialDirectory(textBox.Text);
                    if (ofdPath.ShowDialog(this) != DialogResult.OK) return;

                    textBox.Text = PlaySound.ToStoredPath(ofdPath.FileName);
                    break;
                case "kbsSupportLogoPath":
                case "kbsAppNameSplashScreen":
                    // Image paths are stored as the full path the user picked.
                    ofdPath.Filter = "PNG|*.png|JPG|*.jpg|JPEG|*.jpeg|Все файлы|*.*";
                    if (ofdPath.ShowDialog(this) != DialogResult.OK) return;

                    textBox.Text = ofdPath.FileName;
                    break;

                case "kbsSupportInfo":
                    // Opens the current text in FChangeText; the box changes only when that dialog
                    // returns OK.
                    using (FChangeText fct = new FChangeText(textBox.Text, true))
                    {
                        if (fct.ShowDialog(this) != DialogResult.OK) return;

                        textBox.Text = fct.CurrentText;
                    }
                    break;
                case "kbsHelpMePath":
                    ofdPath.Filter = "Приложение|*.exe|Все файлы|*.*";
                    if (ofdPath.ShowDialog(this) != DialogResult.OK) return;
                    textBox.Text = ofdPath.FileName;
                    break;

                case "kbsTelegramSchedulerForSending":
                    // Only shows help for the schedule format; the setting is not changed.
                    HangfireCron.ShowHelp(this);
                    break;

                case "kbsTelegramChatID":
                case "kbsTelegramGroupChatID":
                case "kbsSupportTelegramChatID":
                    {
                        // Chat ID handshake: a random code from 11111111 to 99999998 (the upper
                        // bound of Next is exclusive) is copied to the clipboard, the user sends
                        // it to the bot and presses OK, and GetChatID looks up the chat that sent
                        // it. A result of 0 means no match, so an error is logged and the box is
                        // left unchanged; otherwise the ID is stored and a confirmation message is
                        // sent to that chat.
                        bool isGroup = button.UniqueName == "kbsTelegramGroupChatID";

                        int randomID = new Random().Next(11111111, 99999999);
                        string strChatID = randomID.ToString();

                        Clipboard.SetText(strChatID);
                        MessageBox.Show($"Для получения [Телеграм ChatID] отправьте боту следующие цифры: {strChatID}\nПосле отправки нажмите ОК", "Получение Телеграм ChatID", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        long chatid = Telegram_api.GetChatID(strChatID, isGroup);

                        if (chatid == 0)
                        {
                            AppLogs.MessageLog(Resources.Lang.НеУдалосьПолучитьИдентификатор, ELogStatus.Error);
                            return;
                        }

                        textBox.Text = chatid.ToString();
                        Telegram_api.SendMessage(Resources.Lang.ВашРабГотовПриступитьКСвоимОбязаностямПоОтправкеОтчетовОРаботеВашейКомпании, chatid.ToString(), isGroup, false);
                        break;
                    }

                case "kbsMaxChatID":
                case "kbsMaxGroupChatID":
                    {
                        // Same handshake as the Telegram_api case above, but performed through
                        // MAX_api.
                        bool isGroup = button.UniqueName == "kbsMaxGroupChatID";

                        int randomID = new Random().Next(11111111, 99999999);
                        string strChatID = randomID.ToString();

                        Clipboard.SetText(strChatID);
                        MessageBox.Show($"Для получения [MAX ChatID] отправьте боту следующие цифры: {strChatID}\nПосле отправки нажмите ОК", "Получение MAX ChatID", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        long chatid = MAX_api.GetChatID(strChatID, isGroup);

                        if (chatid == 0)
                        {
                            AppLogs.MessageLog(Resources.Lang.НеУдалосьПолучитьИдентификатор, ELogStatus.Error);
                            return;
                        }

                        textBox.Text = chatid.ToString();
                        MAX_api.SendMessage(Resources.Lang.ВашРабГотовПриступитьКСвоимОбязаностямПоОтправкеОтчетовОРаботеВашейКомпании, chatid.ToString(), isGroup, false);
                        break;
                    }
                case "kbsOlegonAPI":
                    {
                        // A key is required in the box; an empty balance result is ignored without
                        // a message, and any other result is shown through the log message.
                        if (string.IsNullOrWhiteSpace(textBox.Text))
                        {
                            AppLogs.MessageLog(Resources.Lang.ДляПолученияБалансаДляOlegonТребуетсяУказатьAPIКлюч, ELogStatus.Information);
                            return;
                        }
                        string balans = Olegon_api.GetBalans(textBox.Text);
                        if (string.IsNullOrWhiteSpace(balans)) return;
                        AppLogs.MessageLog("Баланс:" + balans, ELogStatus.Information);
                        break;
                    }
                case "kbsSmtpLogin":
                    // After confirmation TestSMTP sends a test mail using the SMTP values
                    // currently held in CurrentSettings_v2.
                    DialogResult dr = MessageBox.Show($"{Resources.Lang.ВыполнитьОтправкуТестовогоСообщения}", $"{Resources.Lang.ТестированиеSMTP}", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.Yes) return;

                    TestSMTP();

                    break;
                case "kbsCookMonitorObject":
                    // The three object pickers share one flow: FDictionary is opened in select
                    // mode, and when OK returns at least one item, only the first item's ID is
                    // stored with SetSetting and its DisplayName is shown in the read-only box.
                    using (FDictionary dict = new FDictionary())
                    {
                        dict.TypeData = (int)ECodeDataType.ПользовательскиеЭлементы;
                        dict.TypeChange = (int)TypesChanges.Select;

                        if (dict.ShowDialog(this) != DialogResult.OK) return;
                        if (dict.selectedItems == null || dict.selectedItems.Count == 0) return;

                        CurrentSettings_v2.SetSetting("CookMonitorObject", dict.selectedItems.FirstOrDefault().ID);
                        textBox.Text = dict.selectedItems.FirstOrDefault().DisplayName;
                    }
                    break;

                case "kbsSelfServiceObjectID":
                    using (FDictionary dict = new FDictionary())
                    {
                        dict.TypeData = (int)ECodeDataType.ПользовательскиеЭлементы;
                        dict.TypeChange = (int)TypesChanges.Select;

                        if (dict.ShowDialog(this) != DialogResult.OK) return;
                        if (dict.selectedItems == null || dict.selectedItems.Count == 0) return;

                        CurrentSettings_v2.SetSetting("SelfServiceObjectID", dict.selectedItems.FirstOrDefault().ID);
                        textBox.Text = dict.selectedItems.FirstOrDefault().DisplayName;
                    }
                    break;

                case "kbsObjectGuestMenu":
                    using (FDictionary dict = new FDictionary())
                    {
                        dict.TypeData = (int)ECodeDataType.ПользовательскиеЭлементы;
                        dict.TypeChange = (int)TypesChanges.Select;

                        if (dict.ShowDialog(this) != DialogResult.OK) return;
                        if (dict.selectedItems == null || dict.selectedItems.Count == 0) return;

                        CurrentSettings_v2.SetSetting("ObjectGuestMenu", dict.selectedItems.FirstOrDefault().ID);
                        textBox.Text = dict.selectedItems.FirstOrDefault().DisplayName;
                    }
                    break;

                case "kbsMenuGuestMenu":
                    using (FDictionaryGroups dict = new FDictionaryGroups(ECodeDataType.ГруппыМеню, CurrentSettings_v2.MenuGuestMenu))
                    {
                        dict.ShowDialog(this);
                    }
                    break;

                case "kbsPayQrClientSecret":
                    break;
                case "kbsActiveCdnChz":
                    {
                        // Requests the current CDN using the stored ChZ_AuthKey; on failure the
                        // box keeps its previous text.
                        ChZMethods _zMethods = new(CurrentSettings_v2.ChZ_AuthKey);
                        bool isCdnReceived = _zMethods.GetCDN(out string lastCDN);
                        if (!isCdnReceived)
                            break;
                        textBox.Text = lastCDN;
                        break;
                    }
                case "kbsMenuUWaiter":
                    using (FDictionaryGroups dict = new FDictionaryGroups(ECodeDataType.ГруппыМеню, CurrentSettings_v2.MenuUWaiter))
                    {
                        dict.ShowDialog(this);
                    }
                    break;

                case "kbsChZ_Certificate":
                    // Only certificates in the current user's personal store that are valid at
                    // this moment are offered, with single selection; the chosen certificate's
                    // Thumbprint becomes the value, and cancelling leaves the box unchanged.
                    X509Store userCaStore = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    userCaStore.Open(OpenFlags.ReadOnly);
                    List<X509Certificate2> certificates = [.. userCaStore.Certificates
                                    .Find(X509FindType.FindByTimeValid, DateTime.Now, false)
                                    .Cast<X509Certificate2>()];
                    var selectedCert = X509Certificate2UI.SelectFromCollection(
                        new X509Certificate2Collection(certificates.ToArray()),
                        "Сертификаты",
                        "Выберите сертификат пользователя для продолжения",
                        X509SelectionFlag.SingleSelection).OfType<X509Certificate2>().FirstOrDefault();

                    if (selectedCert == null) break;
                    textBox.Text = selectedCert.Thumbprint;
                    break;

                default:
                    // Any other "..." button picks a folder, and the selected path becomes the
                    // value.
                    if (fbdPath.ShowDialog(this) != DialogResult.OK) return;
                    textBox.Text = fbdPath.SelectedPath;
                    break;
            }
        }

        private void BtnParameter_Click(object sender, EventArgs e)
        {
            // Button names are "btn" + setting name, so Substring(3) recovers the setting name;
            // for example "btnKeyboardFont" gives "KeyboardFont". Names not listed below do
            // nothing.
            string name = ((Button)sender).Name.Substring(3);

            switch (name)
            {
                case "GoodButtonPriceForeColor":
                case "GroupGoodButtonFont":
                case "GoodButtonFont":
                case "KeyboardFont":
                case "EmployeesGroups":
                case "GoodsGroupsCookMonitor":
                case "MenuUWaiter":
                case "MenuGuestMenu":
                case "MonitorGridFont":
                case "TablesGroups":
                case "FontGridsFront":
                    // The colour is stored as its ARGB integer text, and the button's ForeColor
                    // previews the new colour immediately.
                    if (name == "GoodButtonPriceForeColor")
                    {
                        using ColorDialog cl = new();
                        cl.Color = Color.FromArgb(CurrentSettings_v2.GoodButtonPriceForeColor);

                        if (cl.ShowDialog(this) != DialogResult.OK) return;
                        CurrentSettings_v2.SetSetting(name, cl.Color.ToArgb().ToString());
                        ((Button)sender).ForeColor = cl.Color;
                    }
                    else if (name == "TablesGroups" || name == "MenuGuestMenu" || name == "MenuUWaiter" || name == "GoodsGroupsCookMonitor" || name == "EmployeesGroups")
                    {
                        using FDictionaryGroups dict = name switch
                        {
                            "TablesGroups" => new FDictionaryGroups(ECodeDataType.ЗоныОбслуживания, CurrentSettings_v2.TablesGroups),
                            "MenuGuestMenu" => new FDictionaryGroups(ECodeDataType.ГруппыМеню, CurrentSettings_v2.MenuGuestMenu),
                            "MenuUWaiter" => new FDictionaryGroups(ECodeDataType.ГруппыМеню, CurrentSettings_v2.MenuUWaiter),
                            "GoodsGroupsCookMonitor" => new FDictionaryGroups(ECodeDataType.GoodsGroups, CurrentSettings_v2.GoodsGroupsCookMonitor.ToString()),
                            "EmployeesGroups" => new FDictionaryGroups(ECodeDataType.ГруппыСотрудников, CurrentSettings_v2.EmployeesGroups),
                            _ => throw new Exception($"Было получено не предвиденное имя группы настроек: {name}"),
                        };
                        // The group picker opens with the currently stored groups, and its
                        // GroupsID is stored only when the dialog returns OK. The default arm that
                        // throws is never reached because the enclosing condition lists the same
                        // five names.
                        if (dict.ShowDialog(this) != DialogResult.OK) return;

                        CurrentSettings_v2.SetSetting(name, dict.GroupsID);
                    }
                    else
                    {
                        // The remaining names are font settings: the stored string is turned into
                        // a Font by ConvertString.GetFont, and the chosen Font is turned back into
                        // a string. Values stored with SetSetting here bypass
                        // Parameter_TextChanged, so they add no change log entry.
                        FontDialog fontDialog = new()
                        {
                            Font = ConvertString.GetFont(CurrentSettings_v2.ToSetting(name))
                        };

                        DialogResult dr = fontDialog.ShowDialog(this);
                        if (dr != DialogResult.OK) return;
                        CurrentSettings_v2.SetSetting(name, ConvertString.GetFont(fontDialog.Font));
                    }
                    break;
            }
        }

        /// <summary>
        /// Метод добавляет запись в лог
        /// </summary>
        private void AddLog(string optionName, string optionValue)
        {
            ApplicationLog.AddRecord(string.Format(Resources.Lang.ПользовательИзменилНастройкуНа, optionName, optionValue), ELogStatus.Information, "TeltaRex Commerce");
        }

        /// <summary>
        /// Метод проверяет подключение к SMTP-серверу
        /// </summary>
        private void TestSMTP()
        {
            // Sends a test mail from the SMTP login to itself using the stored host, port,
            // credentials and SSL flag. ToSetting's result is assigned to string, int and bool, so
            // each stored value must convert to those types. Any failure, including a login that
            // is not a valid mail address, is reported through AppLogs instead of being thrown.
            try
            {
                string smtpHost = CurrentSettings_v2.ToSetting("SmtpHost");

                int smtpPort = CurrentSettings_v2.ToSetting("SmtpPort");
                string smtpLogin = CurrentSettings_v2.ToSetting("SmtpLogin");
                string smtpPassword = CurrentSettings_v2.ToSetting("SmtpPassword");
                bool smtpUseSSL = CurrentSettings_v2.ToSetting("SmtpEnableSSL");

                SmtpClient client = new(smtpHost, smtpPort);
                client.Credentials = new System.Net.NetworkCredential(smtpLogin, smtpPassword);
                client.EnableSsl = smtpUseSSL;

                MailMessage mailMessage = new()
                {
                    From = new MailAddress(smtpLogin),

                    SubjectEncoding = Encoding.UTF8,
                    BodyEncoding = Encoding.UTF8
                };

                mailMessage.To.Add(new MailAddress(smtpLogin));
                mailMessage.Subject = Resources.Lang.ТестовоеПисьмоДляПроверкиSMTP;
                mailMessage.Body = Resources.Lang.ТестовоеПисьмоДляПроверкиSMTP;

                client.Send(mailMessage);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, ex.Message, ELogStatus.Error, true, false);
            }
        }

        /// <summary>
        /// Central write-back for every editor. The Setting comes from the control's Tag, the new
        /// text is computed for the sender's control type and stored in setting.Value, and then one
        /// log line records the change. Any exception, including a control whose Tag holds no
        /// Setting, is logged with Information status and swallowed, so typing is never
        /// interrupted.
        /// </summary>
        private void Parameter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string newValue = string.Empty;
                Setting setting = (sender as Control).Tag is Setting ? (Setting)(sender as Control).Tag : null;

                if (sender is TextBox)
                {
                    newValue = (sender as TextBox).Text;
                    setting.Value = newValue;
                }
                else if (sender is KryptonTextBox)
                {
                    newValue = (sender as KryptonTextBox).Text;
                    setting.Value = newValue;
                }
                else if (sender is MaskedTextBox)
                {
                    MaskedTextBox textBox = (MaskedTextBox)sender;
                    // The log records a "value hidden" text instead of the secret, while the
                    // stored Value holds the encrypted text.
                    newValue = Resources.Lang.ЗначениеДанногоПоляСкрыто;
                    setting.Value = Crypto.Encrypt(textBox.Text, "CRYPTO_PASSPHRASE", "CRYPTO_SALT", "SHA1", 2, "INIT_VECTOR_16CH", 256);
                }
                else if (sender is DateTimePicker)
                {
                    DateTimePicker dateTimePicker = (DateTimePicker)sender;

                    newValue = dateTimePicker.Text;

                    if (setting.ControlType == EControlType.RangeTime)
                    {
                        // Replaces only the edited half of the range. For example, with a Value of
                        // "09:00-18:00", changing the Min picker to 08:30 gives "08:30-18:00".
                        newValue = dateTimePicker.Name.Contains("Min") ? $"{dateTimePicker.Text}-{setting.Value.Split('-')[1]}" : $"{setting.Value.Split('-')[0]}-{dateTimePicker.Text}";
                    }

                    setting.Value = newValue;
                }
                else if (sender is NumericUpDown)
                {
                    // Convert.ToInt32 rounds the decimal to the nearest whole number, with halves
                    // going to the even number, so 2.5 is stored as "2".
                    newValue = Convert.ToInt32(((NumericUpDown)sender).Value).ToString();
                    setting.Value = newValue;
                }
                else if (sender is CheckBox)
                {
                    CheckBox cb = (CheckBox)sender;
                    newValue = setting.GetBoolText(cb.Checked);
                    cb.Text = newValue;
                    // The checkbox caption is refreshed for the new state, while the stored value
                    // is "1" or "0".
                    setting.Value = Convert.ToInt32(cb.Checked).ToString();
                }
                else if (sender is ComboBox)
                {
                    ComboBox cb = (ComboBox)sender;
                    newValue = cb.Text;
                    // Name-filled combos (IDs 998 and 999) have no SelectedValue, so they store
                    // the selected name or the typed text; bound combos store their int ID as
                    // text.
                    if (cb.SelectedValue == null && cb.Items.Count > 0)
                    {
                        setting.Value = cb.SelectedItem == null ? cb.Text : cb.SelectedItem.ToString();
                    }
                    else
                    {
                        setting.Value = ((int)cb.SelectedValue).ToString();
                    }
                }

                // Logs the translated setting name and the displayed value, which is the hidden
                // placeholder for secret fields.
                ApplicationLog.Add(Resources.Lang.ПользовательИзменилНастройкуНа, Resources.Translate_v2.Get(setting.Name), newValue);

            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Изменение пункта настроек", ELogStatus.Information, false);
            }
        }


        /// <summary>
        /// Returns serialized form data by trying sources in order: the shared common-design entry
        /// when that mode is on and its name is neither empty nor "NotConf", then this form's own
        /// saved data, then common data keyed by Name. When every source fails, the result is a new
        /// object with an empty FormShopStatic.
        /// </summary>
        private void LoadDataSerializing(out SerializationData serData)
        {
            bool Check = false;
            serData = new SerializationData
            {
                FormShopStatic = new FormShopStatic()
            };

            if (CurrentSettings_v2.IsCommonDesignFront)
            {
                //Load Common
                string nameCommonSetting = Configuration_v2.Get("IsCommonDesignFront");
                // "NotConf" is treated the same as an empty name, so no special load is tried.
                if (!string.IsNullOrWhiteSpace(nameCommonSetting) && !nameCommonSetting.Equals("NotConf"))
                {
                    Check = Serializing_v2.LoadSpecial(nameCommonSetting, ref serData);
                }
            }

            if (Check) return;

            if (Serializing_v2.Load(Name, out serData))
            {
                return;
            }

            if (Serializing_v2.LoadCommon(Name, out serData))
            {
                return;
            }

            serData = new SerializationData
            {
                FormShopStatic = new FormShopStatic()
            };
        }

        /// <summary>
        /// Метод сохраняет настройки
        /// </summary>
        private bool Save()
        {
            try
            {
                // Compares the stored Country and Language settings with the values currently in
                // use and raises IsChange for the caller when either differs.
                if (CurrentSettings_v2.ToSetting("Country") != CurrentSettings_v2.Country ||
                    CurrentSettings_v2.ToSetting("Language") != CurrentSettings_v2.Language)
                {
                    IsChange = true;
                }

                // The Logo1 and Logo2 button styles need a height of at least 112, so for example
                // a stored height of 100 is raised to 112 before saving.
                if (((TeltaRexButton.EStyleButton)CurrentSettings_v2.ToSetting("GoodButtonStyle") == TeltaRexButton.EStyleButton.Logo2 ||
                    (TeltaRexButton.EStyleButton)CurrentSettings_v2.ToSetting("GoodButtonStyle") == TeltaRexButton.EStyleButton.Logo1) &&
                    CurrentSettings_v2.ToSetting("GoodButtonHeight") < 112)
                {
                    CurrentSettings_v2.SetSetting("GoodButtonHeight", 112);
                }

                // A failed local save aborts the whole Save; global settings are written only
                // after the local save succeeds.
                if (!Setting.Save()) return false;
                Setting.SaveGlobal();

                AppSettings.IsConfigExists();
                AppLogs.Info(Resources.Lang.НастройкиУспешноСохранены);
                // The freshly written config file is copied over the backup file each time, so the
                // backup always matches the last successful save.
                FileInfo configFile = new(Paths.PathDataApp + AppSettings.configFile_v2);
                if (configFile.Exists)
                {
                    configFile.CopyTo(Paths.PathDataApp + AppSettings.backupConfigFile_v2, true);
                }

                // Only the full dialog publishes here: it loads the existing shared data, replaces
                // its settings list with the current FrontVisual settings, and stores indented
                // JSON under the "IsCommonDesignFront" key.
                if (!isCommonDesign && CurrentSettings_v2.IsCommonDesignFront)
                {
                    LoadDataSerializing(out SerializationData SerData);
                    SerData.FormShopStatic.Settings.Clear();
                    SerData.FormShopStatic.Settings.AddRange(CurrentSettings_v2.All.Where(s => s.Group == "FrontVisual"));
                    string json = JsonConvert.SerializeObject(SerData, Formatting.Indented);
                    Configuration_v2.AddUpdateCommon("IsCommonDesignFront", json);
                    ApplicationLog.Add(Resources.Lang.НастройкаИнтерфейсаФронтаСохраненаВБазеДанных);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false, so the dialog stays open.
                AppLogs.MessageLog(ex, Resources.Lang.ВозниклаПроблемаПриСохраненииНастроек, ELogStatus.Error);
            }

            return false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog, so a failed save keeps it open with
            // the user's edits still in place.
            if (!Save())
            {
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            AppSettings.IsConfigExists();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Метод обрабатывает загрузку формы
        /// </summary>
        private void FOptions_Load(object sender, EventArgs e)
        {
            // The form always opens on Favorites, whatever page the designer selected.
            knTop.SelectedPage = kpFavorites;
            OpenFavorites();

            var source = new AutoCompleteStringCollection();
            // Search suggestions are the translated names of all settings that have a group.
            var res = CurrentSettings_v2.All.Where(g => !string.IsNullOrWhiteSpace(g.Group)).Select(g => g.TranslateName).ToArray();
            source.AddRange(res);

            ktbSearch.AutoCompleteMode = AutoCompleteMode.Suggest;
            ktbSearch.AutoCompleteCustomSource = source;
            ktbSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;

            ApplicationLog.Add(Resources.Lang.ОткрытыНастройкиПрограммы);
        }

        /// <summary>
        /// Limits keys in specific text boxes by Name. tbPrefixWeight accepts digits, control keys
        /// and ';'. tbTopPrices, tbBanknotes and tbNumPadButtons accept digits, separator
        /// characters, control keys, ';' and the decimal separator; all other boxes are
        /// unrestricted.
        /// </summary>
        private void Parameter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender is TextBox)
            {
                string t = ((TextBox)sender).Name;

                if (t == "tbPrefixWeight")
                {
                    if (!char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != ';')
                    {
                        e.Handled = true;
                    }
                    return;
                }
                else if (!(t == "tbTopPrices" || t == "tbBanknotes" || t == "tbNumPadButtons"))
                {
                    return;
                }

                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    // Both '.' and ',' are replaced by the first character of
                    // CurrentSettings_v2.Separator, so typing "1.5" with separator "," enters
                    // "1,5".
                    e.KeyChar = CurrentSettings_v2.Separator[0];
                }

                if (!char.IsNumber(e.KeyChar) && !char.IsSeparator(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != ';' && e.KeyChar != CurrentSettings_v2.Separator[0])
                {
                    e.Handled = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Метод обрабатывает закрытие формы
        /// </summary>
        private void FOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close that is not a successful save, including the window's close button, is
            // logged as closed without saving.
            string message = Resources.Lang.ВыполненоСохранениеНастроекПрограммы;
            if (DialogResult != DialogResult.OK)
            {
                message = Resources.Lang.НастройкиЗакрытыБезСохранения;
            }
            ApplicationLog.Add(message);
        }

        private void ktbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // The search runs only when Enter is pressed; an empty box returns to the favorites
            // list, and otherwise all groups are searched by name.
            if (e.KeyCode != Keys.Return) return;
            if (string.IsNullOrWhiteSpace(ktbSearch.Text))
            {
                BuildCofigTable(kpFavorites.Tag.ToString());
                return;
            }
            BuildCofigTable(string.Empty ,ktbSearch.Text);
        }

        private void bsaClearFilter_Click(object sender, EventArgs e)
        {
            // Clearing the filter rebuilds the favorites table using kpFavorites.Tag, which is
            // "Favorites".
            ktbSearch.Clear();
            BuildCofigTable(kpFavorites.Tag.ToString());
        }

        private void FOptions_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys before the focused editor: Escape acts as Close
            // and F9 as Save and close. Both handlers ignore their arguments, so passing null is
            // enough.
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
                return;
            }

            if (e.KeyCode == Keys.F9)
            {
                btnSave_Click(null, null);
                return;
            }
        }

        /// <summary>
        /// Saves without closing and then raises OnChangeSettings so other windows can apply the
        /// new values; the designer creates this button hidden.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (!Save())
            {
                return;
            }

            CurrentSettings_v2.OnChangeSettings();
        }

        /// <summary>
        /// Picks the folder for the sound file dialog: the folder of the resolved stored path if it
        /// exists, otherwise a "Sounds" folder under the application base directory, otherwise the
        /// base directory itself. Any exception from resolving the path falls through to these
        /// fallbacks.
        /// </summary>
        private static string GetSoundInitialDirectory(string storedPath)
        {
            try
            {
                string? directory = Path.GetDirectoryName(PlaySound.ResolvePath(storedPath));
                if (!string.IsNullOrWhiteSpace(directory) && Directory.Exists(directory))
                {
                    return directory;
                }
            }
            catch
            {
            }

            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string soundsDirectory = Path.Combine(baseDirectory, "Sounds");
            return Directory.Exists(soundsDirectory) ? soundsDirectory : baseDirectory;
        }

        private void knTop_TabClicked(object sender, Krypton.Navigator.KryptonPageEventArgs e)
        {
            // Favorites has no sub-groups, so it hides the left bar; the other top tabs build
            // their left tabs and then show every setting of the top group, keyed by the page's
            // Tag ("Main", "Front" or "Other").
            ktbSearch.Clear();
            Krypton.Navigator.KryptonPage page = e.Item;

            if (e.Item == kpFavorites)
            {
                OpenFavorites();
                return;
            }

            PreparingSettingGroups(page.Tag.ToString());
            BuildCofigTable(page.Tag.ToString());
        }

        /// <summary>
        /// Метод подготавливает вкладки слева согласно выбранной группе настроек
        /// </summary>
        private void PreparingSettingGroups(string group)
        {
            // Left pages are created once per top group and reused. On a later visit only that
            // group's pages are made visible and the first is selected. The group must exist in
            // TabItem.GetSettingTabs, because its Items are read without a null check.
            tlpMain.ColumnStyles[0].Width = 160;
            knLeft.Visible = true;

            if (knLeft.Pages.Any(p => p.Tag.ToString().Equals(group)))
            {
                foreach (Krypton.Navigator.KryptonPage page in knLeft.Pages)
                {
                    page.Visible = page.Tag.ToString().Equals(group);
                }

                knLeft.SelectedPage = knLeft.Pages.FirstOrDefault(p => p.Tag.ToString().Equals(group));
                return;
            }

            //Очистка
            foreach (Krypton.Navigator.KryptonPage page in knLeft.Pages)
            {
                page.Visible = false;
            }

            // Each page's Name is "kp" + sub-group id, which knLeft_TabClicked turns back into the
            // group key; Tag holds the top group so pages can be shown and hidden per group.
            List<TabItem> tabs = TabItem.GetSettingTabs().FirstOrDefault(g => g.Id.Equals(group)).Items;
            foreach (TabItem tab in tabs)
            {
                Krypton.Navigator.KryptonPage page = new Krypton.Navigator.KryptonPage
                {
                    Text = tab.Name,
                    Tag = group,
                    Name = "kp" + tab.Id,
                    Cursor = Cursors.Hand
                };
                if (tab.Image != null)
                {
                    page.ImageSmall = tab.Image;
                }
                knLeft.Pages.Add(page);
            }
        }

        private void knLeft_TabClicked(object sender, Krypton.Navigator.KryptonPageEventArgs e)
        {
            ktbSearch.Clear();
            Krypton.Navigator.KryptonPage p = e.Item;
            // Removes the "kp" prefix, so a page named "kpSound" rebuilds the table for the
            // "Sound" group.
            BuildCofigTable(p.Name.Remove(0, 2));
        }

        private void OpenFavorites()
        {
            ktbSearch.Clear();
            // Favorites hides the left navigator and collapses its 160-pixel column to zero.
            knLeft.Visible = false;
            tlpMain.ColumnStyles[0].Width = 0;
            BuildCofigTable(kpFavorites.Tag.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. tlpForm stacks the buttons and search bar, the caption, the top tabs
        /// and the main area. knTop page Tags are the group keys BuildCofigTable receives,
        /// tlpCommon has a fixed 200-pixel label column, kbApply starts hidden, and KeyPreview
        /// routes Escape and F9 to FOptions_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOptions));
            this.fbdPath = new System.Windows.Forms.FolderBrowserDialog();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.ofdPath = new System.Windows.Forms.OpenFileDialog();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.kgbMain = new Krypton.Toolkit.KryptonGroupBox();
            this.pCommon = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.tlpCommon = new System.Windows.Forms.TableLayoutPanel();
            this.knLeft = new Krypton.Navigator.KryptonNavigator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.knTop = new Krypton.Navigator.KryptonNavigator();
            this.kpFavorites = new Krypton.Navigator.KryptonPage();
            this.kpMain = new Krypton.Navigator.KryptonPage();
            this.kpFront = new Krypton.Navigator.KryptonPage();
            this.kpOthers = new Krypton.Navigator.KryptonPage();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.pSearch = new System.Windows.Forms.Panel();
            this.ktbSearch = new Krypton.Toolkit.KryptonTextBox();
            this.bsaClear = new Krypton.Toolkit.ButtonSpecAny();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.kbSave = new Krypton.Toolkit.KryptonButton();
            this.kbApply = new Krypton.Toolkit.KryptonButton();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).BeginInit();
            this.kgbMain.Panel.SuspendLayout();
            this.kgbMain.SuspendLayout();
            this.pCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.knLeft)).BeginInit();
            this.knLeft.SuspendLayout();
            this.tlpForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.knTop)).BeginInit();
            this.knTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpFavorites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpFront)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpOthers)).BeginInit();
            this.tlpTop.SuspendLayout();
            this.pSearch.SuspendLayout();
            this.flpTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // ttMain
            // 
            this.ttMain.AutoPopDelay = 5000;
            this.ttMain.InitialDelay = 0;
            this.ttMain.ReshowDelay = 100;
            // 
            // ofdPath
            // 
            this.ofdPath.Filter = "Приложение|*.exe|Все файлы|*.*";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.kgbMain, 1, 0);
            this.tlpMain.Controls.Add(this.knLeft, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(3, 121);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(654, 434);
            this.tlpMain.TabIndex = 1;
            // 
            // kgbMain
            // 
            this.kgbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbMain.Location = new System.Drawing.Point(160, 0);
            this.kgbMain.Margin = new System.Windows.Forms.Padding(0);
            this.kgbMain.Panel.Controls.Add(this.pCommon);
            this.kgbMain.Size = new System.Drawing.Size(494, 434);
            this.kgbMain.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbMain.TabIndex = 6;
            this.kgbMain.Values.Heading = "";
            // 
            // pCommon
            // 
            this.pCommon.AutoScroll = true;
            this.pCommon.BackColor = System.Drawing.Color.Transparent;
            this.pCommon.Controls.Add(this.lblMessage);
            this.pCommon.Controls.Add(this.tlpCommon);
            this.pCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pCommon.Location = new System.Drawing.Point(0, 0);
            this.pCommon.Name = "pCommon";
            this.pCommon.Size = new System.Drawing.Size(490, 428);
            this.pCommon.TabIndex = 31;
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMessage.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMessage.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblMessage.Location = new System.Drawing.Point(0, 72);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(490, 27);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Совпадений не найдено";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMessage.Visible = false;
            // 
            // tlpCommon
            // 
            this.tlpCommon.AutoSize = true;
            this.tlpCommon.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpCommon.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpCommon.ColumnCount = 2;
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCommon.Location = new System.Drawing.Point(0, 0);
            this.tlpCommon.Name = "tlpCommon";
            this.tlpCommon.RowCount = 1;
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpCommon.Size = new System.Drawing.Size(490, 72);
            this.tlpCommon.TabIndex = 0;
            // 
            // knLeft
            // 
            this.knLeft.AllowPageReorder = false;
            this.knLeft.Bar.BarMapExtraText = Krypton.Navigator.MapKryptonPageText.None;
            this.knLeft.Bar.BarMapImage = Krypton.Navigator.MapKryptonPageImage.Small;
            this.knLeft.Bar.BarMapText = Krypton.Navigator.MapKryptonPageText.TextTitle;
            this.knLeft.Bar.BarMultiline = Krypton.Navigator.BarMultiline.Singleline;
            this.knLeft.Bar.BarOrientation = Krypton.Toolkit.VisualOrientation.Left;
            this.knLeft.Bar.CheckButtonStyle = Krypton.Toolkit.ButtonStyle.Standalone;
            this.knLeft.Bar.ItemAlignment = Krypton.Toolkit.RelativePositionAlign.Near;
            this.knLeft.Bar.ItemMaximumSize = new System.Drawing.Size(160, 32);
            this.knLeft.Bar.ItemMinimumSize = new System.Drawing.Size(160, 32);
            this.knLeft.Bar.ItemOrientation = Krypton.Toolkit.ButtonOrientation.FixedTop;
            this.knLeft.Bar.ItemSizing = Krypton.Navigator.BarItemSizing.SameWidthAndHeight;
            this.knLeft.Bar.TabBorderStyle = Krypton.Toolkit.TabBorderStyle.RoundedEqualMedium;
            this.knLeft.Bar.TabStyle = Krypton.Toolkit.TabStyle.OneNote;
            this.knLeft.Button.ButtonDisplayLogic = Krypton.Navigator.ButtonDisplayLogic.NextPrevious;
            this.knLeft.Button.CloseButtonAction = Krypton.Navigator.CloseButtonAction.RemovePageAndDispose;
            this.knLeft.Button.CloseButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.knLeft.Button.ContextButtonAction = Krypton.Navigator.ContextButtonAction.SelectPage;
            this.knLeft.Button.ContextButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.knLeft.Button.ContextMenuMapImage = Krypton.Navigator.MapKryptonPageImage.Small;
            this.knLeft.Button.ContextMenuMapText = Krypton.Navigator.MapKryptonPageText.TextTitle;
            this.knLeft.Button.NextButtonAction = Krypton.Navigator.DirectionButtonAction.ModeAppropriateAction;
            this.knLeft.Button.NextButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.knLeft.Button.PreviousButtonAction = Krypton.Navigator.DirectionButtonAction.ModeAppropriateAction;
            this.knLeft.Button.PreviousButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.knLeft.ControlKryptonFormFeatures = false;
            this.knLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.knLeft.Location = new System.Drawing.Point(0, 6);
            this.knLeft.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
            this.knLeft.NavigatorMode = Krypton.Navigator.NavigatorMode.BarTabOnly;
            this.knLeft.Owner = null;
            this.knLeft.PageBackStyle = Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.knLeft.Size = new System.Drawing.Size(160, 425);
            this.knLeft.StateCommon.Panel.Color1 = System.Drawing.Color.Transparent;
            this.knLeft.StateCommon.Panel.Color2 = System.Drawing.Color.Transparent;
            this.knLeft.StateCommon.Tab.Back.Color1 = System.Drawing.Color.Transparent;
            this.knLeft.StateCommon.Tab.Back.Color2 = System.Drawing.Color.Transparent;
            this.knLeft.StateCommon.Tab.Border.Color1 = System.Drawing.Color.Silver;
            this.knLeft.StateCommon.Tab.Border.Color2 = System.Drawing.Color.Silver;
            this.knLeft.StateCommon.Tab.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.knLeft.StateCommon.Tab.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.knLeft.StateCommon.Tab.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.knLeft.StateCommon.Tab.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.knLeft.StateSelected.Tab.Back.Color1 = System.Drawing.Color.White;
            this.knLeft.StateSelected.Tab.Back.Color2 = System.Drawing.Color.White;
            this.knLeft.StateTracking.Tab.Back.Color1 = System.Drawing.Color.White;
            this.knLeft.TabIndex = 5;
            this.knLeft.TabClicked += new System.EventHandler<Krypton.Navigator.KryptonPageEventArgs>(this.knLeft_TabClicked);
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCaption.Location = new System.Drawing.Point(0, 50);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(660, 30);
            this.lblCaption.TabIndex = 26;
            this.lblCaption.Text = "Настройки";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.tlpMain, 0, 3);
            this.tlpForm.Controls.Add(this.lblCaption, 0, 1);
            this.tlpForm.Controls.Add(this.knTop, 0, 2);
            this.tlpForm.Controls.Add(this.tlpTop, 0, 0);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(3, 0);
            this.tlpForm.Margin = new System.Windows.Forms.Padding(0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 4;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Size = new System.Drawing.Size(660, 558);
            this.tlpForm.TabIndex = 2;
            // 
            // knTop
            // 
            this.knTop.AllowPageReorder = false;
            this.knTop.Bar.BarMapExtraText = Krypton.Navigator.MapKryptonPageText.None;
            this.knTop.Bar.BarMapImage = Krypton.Navigator.MapKryptonPageImage.Small;
            this.knTop.Bar.BarMapText = Krypton.Navigator.MapKryptonPageText.TextTitle;
            this.knTop.Bar.BarMultiline = Krypton.Navigator.BarMultiline.Singleline;
            this.knTop.Bar.BarOrientation = Krypton.Toolkit.VisualOrientation.Top;
            this.knTop.Bar.CheckButtonStyle = Krypton.Toolkit.ButtonStyle.Standalone;
            this.knTop.Bar.ItemAlignment = Krypton.Toolkit.RelativePositionAlign.Near;
            this.knTop.Bar.ItemMaximumSize = new System.Drawing.Size(200, 200);
            this.knTop.Bar.ItemMinimumSize = new System.Drawing.Size(32, 32);
            this.knTop.Bar.ItemOrientation = Krypton.Toolkit.ButtonOrientation.Auto;
            this.knTop.Bar.ItemSizing = Krypton.Navigator.BarItemSizing.SameWidthAndHeight;
            this.knTop.Bar.TabBorderStyle = Krypton.Toolkit.TabBorderStyle.RoundedOutsizeMedium;
            this.knTop.Bar.TabStyle = Krypton.Toolkit.TabStyle.HighProfile;
            this.knTop.Button.ButtonDisplayLogic = Krypton.Navigator.ButtonDisplayLogic.NextPrevious;
            this.knTop.Button.CloseButtonAction = Krypton.Navigator.CloseButtonAction.RemovePageAndDispose;
            this.knTop.Button.CloseButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.knTop.Button.ContextButtonAction = Krypton.Navigator.ContextButtonAction.SelectPage;
            this.knTop.Button.ContextButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.knTop.Button.ContextMenuMapImage = Krypton.Navigator.MapKryptonPageImage.Small;
            this.knTop.Button.ContextMenuMapText = Krypton.Navigator.MapKryptonPageText.TextTitle;
            this.knTop.Button.NextButtonAction = Krypton.Navigator.DirectionButtonAction.ModeAppropriateAction;
            this.knTop.Button.NextButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.knTop.Button.PreviousButtonAction = Krypton.Navigator.DirectionButtonAction.ModeAppropriateAction;
            this.knTop.Button.PreviousButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.knTop.ControlKryptonFormFeatures = false;
            this.knTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.knTop.Location = new System.Drawing.Point(0, 80);
            this.knTop.Margin = new System.Windows.Forms.Padding(0);
            this.knTop.NavigatorMode = Krypton.Navigator.NavigatorMode.BarCheckButtonOnly;
            this.knTop.Owner = null;
            this.knTop.PageBackStyle = Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.knTop.Pages.AddRange(new Krypton.Navigator.KryptonPage[] {
            this.kpFavorites,
            this.kpMain,
            this.kpFront,
            this.kpOthers});
            this.knTop.SelectedIndex = 2;
            this.knTop.Size = new System.Drawing.Size(660, 38);
            this.knTop.StateCommon.CheckButton.Back.Color1 = System.Drawing.Color.Transparent;
            this.knTop.StateCommon.CheckButton.Back.Color2 = System.Drawing.Color.Transparent;
            this.knTop.StateCommon.CheckButton.Border.Color1 = System.Drawing.Color.Silver;
            this.knTop.StateCommon.CheckButton.Border.Color2 = System.Drawing.Color.Silver;
            this.knTop.StateCommon.CheckButton.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.knTop.StateCommon.CheckButton.Border.Rounding = 4F;
            this.knTop.StateCommon.CheckButton.Content.Image.Effect = Krypton.Toolkit.PaletteImageEffect.DarkDark;
            this.knTop.StateCommon.CheckButton.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.knTop.StateCommon.Panel.Color1 = System.Drawing.Color.Transparent;
            this.knTop.StateSelected.CheckButton.Back.Color1 = System.Drawing.Color.DarkOrange;
            this.knTop.StateSelected.CheckButton.Back.Color2 = System.Drawing.Color.DarkOrange;
            this.knTop.StateSelected.CheckButton.Border.Color1 = System.Drawing.Color.White;
            this.knTop.StateSelected.CheckButton.Border.Color2 = System.Drawing.Color.White;
            this.knTop.StateSelected.CheckButton.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.knTop.StateSelected.CheckButton.Content.Image.Effect = Krypton.Toolkit.PaletteImageEffect.Normal;
            this.knTop.StateSelected.CheckButton.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.knTop.StateSelected.CheckButton.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.knTop.TabIndex = 27;
            this.knTop.Text = "kryptonNavigator1";
            this.knTop.TabClicked += new System.EventHandler<Krypton.Navigator.KryptonPageEventArgs>(this.knTop_TabClicked);
            // 
            // kpFavorites
            // 
            this.kpFavorites.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpFavorites.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kpFavorites.Flags = 65534;
            this.kpFavorites.ImageSmall = ((System.Drawing.Bitmap)(resources.GetObject("kpFavorites.ImageSmall")));
            this.kpFavorites.LastVisibleSet = true;
            this.kpFavorites.MinimumSize = new System.Drawing.Size(50, 50);
            this.kpFavorites.Name = "kpFavorites";
            this.kpFavorites.Size = new System.Drawing.Size(652, 50);
            this.kpFavorites.Tag = "Favorites";
            this.kpFavorites.Text = "Избранные";
            this.kpFavorites.ToolTipTitle = "Page ToolTip";
            this.kpFavorites.UniqueName = "1e63942a3a214c1db458b98cbf6dafdb";
            // 
            // kpMain
            // 
            this.kpMain.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpMain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kpMain.Flags = 65534;
            this.kpMain.ImageSmall = ((System.Drawing.Bitmap)(resources.GetObject("kpMain.ImageSmall")));
            this.kpMain.LastVisibleSet = true;
            this.kpMain.MinimumSize = new System.Drawing.Size(50, 50);
            this.kpMain.Name = "kpMain";
            this.kpMain.Size = new System.Drawing.Size(248, 50);
            this.kpMain.Tag = "Main";
            this.kpMain.Text = "Основные";
            this.kpMain.ToolTipTitle = "Page ToolTip";
            this.kpMain.UniqueName = "7d2cd90c4b5741df857300e0343b1ca5";
            // 
            // kpFront
            // 
            this.kpFront.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpFront.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kpFront.Flags = 65534;
            this.kpFront.ImageSmall = ((System.Drawing.Bitmap)(resources.GetObject("kpFront.ImageSmall")));
            this.kpFront.LastVisibleSet = true;
            this.kpFront.MinimumSize = new System.Drawing.Size(50, 50);
            this.kpFront.Name = "kpFront";
            this.kpFront.Size = new System.Drawing.Size(100, 100);
            this.kpFront.Tag = "Front";
            this.kpFront.Text = "Фронт";
            this.kpFront.ToolTipTitle = "Page ToolTip";
            this.kpFront.UniqueName = "8493d3c9dec14eedac97c362638aa9e9";
            // 
            // kpOthers
            // 
            this.kpOthers.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpOthers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kpOthers.Flags = 65534;
            this.kpOthers.ImageSmall = ((System.Drawing.Bitmap)(resources.GetObject("kpOthers.ImageSmall")));
            this.kpOthers.LastVisibleSet = true;
            this.kpOthers.MinimumSize = new System.Drawing.Size(50, 50);
            this.kpOthers.Name = "kpOthers";
            this.kpOthers.Size = new System.Drawing.Size(100, 100);
            this.kpOthers.Tag = "Other";
            this.kpOthers.Text = "Другие";
            this.kpOthers.ToolTipTitle = "Page ToolTip";
            this.kpOthers.UniqueName = "95a70e18a1af4fddbd433d8b0c78276a";
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 2;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tlpTop.Controls.Add(this.pSearch, 1, 0);
            this.tlpTop.Controls.Add(this.flpTop, 0, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(660, 50);
            this.tlpTop.TabIndex = 0;
            // 
            // pSearch
            // 
            this.pSearch.BackColor = System.Drawing.Color.Transparent;
            this.pSearch.Controls.Add(this.ktbSearch);
            this.pSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pSearch.Location = new System.Drawing.Point(420, 0);
            this.pSearch.Margin = new System.Windows.Forms.Padding(0);
            this.pSearch.Name = "pSearch";
            this.pSearch.Size = new System.Drawing.Size(240, 50);
            this.pSearch.TabIndex = 107;
            // 
            // ktbSearch
            // 
            this.ktbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ktbSearch.ButtonSpecs.Add(this.bsaClear);
            this.ktbSearch.CueHint.Color1 = System.Drawing.Color.DimGray;
            this.ktbSearch.CueHint.CueHintText = "Поиск";
            this.ktbSearch.CueHint.Font = new System.Drawing.Font("Segoe UI Variable Display", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSearch.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbSearch.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbSearch.Location = new System.Drawing.Point(7, 10);
            this.ktbSearch.Name = "ktbSearch";
            this.ktbSearch.Size = new System.Drawing.Size(225, 36);
            this.ktbSearch.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbSearch.StateCommon.Border.Rounding = 4F;
            this.ktbSearch.StateCommon.Content.Font = new System.Drawing.Font("Segoe UI Variable Display", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSearch.StateNormal.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(249)))));
            this.ktbSearch.TabIndex = 0;
            this.ktbSearch.WordWrap = false;
            this.ktbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ktbSearch_KeyDown);
            // 
            // bsaClear
            // 
            this.bsaClear.Image = ((System.Drawing.Image)(resources.GetObject("bsaClear.Image")));
            this.bsaClear.UniqueName = "5af66001fa12478abb054e9a3a36d709";
            this.bsaClear.Click += new System.EventHandler(this.bsaClearFilter_Click);
            // 
            // flpTop
            // 
            this.flpTop.BackColor = System.Drawing.Color.Transparent;
            this.flpTop.Controls.Add(this.kbSave);
            this.flpTop.Controls.Add(this.kbApply);
            this.flpTop.Controls.Add(this.kbClose);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Margin = new System.Windows.Forms.Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(420, 50);
            this.flpTop.TabIndex = 58;
            // 
            // kbSave
            // 
            this.kbSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbSave.Location = new System.Drawing.Point(3, 3);
            this.kbSave.Name = "kbSave";
            this.kbSave.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbSave.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbSave.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSave.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSave.Size = new System.Drawing.Size(179, 44);
            this.kbSave.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbSave.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbSave.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSave.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSave.StateCommon.Border.Rounding = 20F;
            this.kbSave.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbSave.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSave.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSave.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbSave.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbSave.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSave.StateTracking.Border.Rounding = 20F;
            this.kbSave.TabIndex = 21;
            this.kbSave.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbSave.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSave.Values.Image")));
            this.kbSave.Values.Text = "Сохранить и закрыть";
            this.kbSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // kbApply
            // 
            this.kbApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbApply.Location = new System.Drawing.Point(188, 3);
            this.kbApply.Name = "kbApply";
            this.kbApply.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbApply.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbApply.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbApply.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbApply.Size = new System.Drawing.Size(120, 44);
            this.kbApply.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbApply.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbApply.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbApply.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbApply.StateCommon.Border.Rounding = 20F;
            this.kbApply.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbApply.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbApply.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbApply.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbApply.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbApply.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbApply.StateTracking.Border.Rounding = 20F;
            this.kbApply.TabIndex = 23;
            this.kbApply.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbApply.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbApply.Values.Image")));
            this.kbApply.Values.Text = "Применить";
            this.kbApply.Visible = false;
            this.kbApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // kbClose
            // 
            this.kbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbClose.Location = new System.Drawing.Point(314, 3);
            this.kbClose.Name = "kbClose";
            this.kbClose.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.OverrideDefault.Border.Rounding = 20F;
            this.kbClose.Size = new System.Drawing.Size(94, 44);
            this.kbClose.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateCommon.Border.Rounding = 20F;
            this.kbClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateTracking.Border.Color1 = System.Drawing.Color.Firebrick;
            this.kbClose.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateTracking.Border.Rounding = 20F;
            this.kbClose.TabIndex = 22;
            this.kbClose.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbClose.Values.Text = "Закрыть";
            this.kbClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 561);
            this.Controls.Add(this.tlpForm);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FOptions";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FOptions_FormClosing);
            this.Load += new System.EventHandler(this.FOptions_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FOptions_KeyDown);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).EndInit();
            this.kgbMain.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain)).EndInit();
            this.kgbMain.ResumeLayout(false);
            this.pCommon.ResumeLayout(false);
            this.pCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.knLeft)).EndInit();
            this.knLeft.ResumeLayout(false);
            this.tlpForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.knTop)).EndInit();
            this.knTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kpFavorites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpFront)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpOthers)).EndInit();
            this.tlpTop.ResumeLayout(false);
            this.pSearch.ResumeLayout(false);
            this.pSearch.PerformLayout();
            this.flpTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared folder picker used by the default "..." case in Parameter_Click.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog fbdPath;
        private System.Windows.Forms.ToolTip ttMain;
        /// <summary>
        /// Shared file dialog; each Parameter_Click case sets its own Filter, and InitialDirectory
        /// is assigned only for sound files, so it otherwise keeps its last value.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog ofdPath;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Panel pCommon;
        /// <summary>
        /// Rebuilt from scratch by BuildCofigTable: labels in column 0 and at most one editor per
        /// row in column 1.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpCommon;
        /// <summary>
        /// Shown in place of tlpCommon when a filter or group yields nothing to display.
        /// </summary>
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton kbSave;
        private Krypton.Toolkit.KryptonButton kbApply;
        private Krypton.Toolkit.KryptonButton kbClose;
        private System.Windows.Forms.Panel pSearch;
        /// <summary>
        /// Search box; Enter runs the filter, and the clear button spec resets the view to
        /// favorites.
        /// </summary>
        private Krypton.Toolkit.KryptonTextBox ktbSearch;
        private Krypton.Toolkit.ButtonSpecAny bsaClear;
        /// <summary>
        /// Top group tabs whose page Tags ("Favorites", "Main", "Front", "Other") act as group
        /// keys.
        /// </summary>
        private Krypton.Navigator.KryptonNavigator knTop;
        private Krypton.Navigator.KryptonPage kpFavorites;
        private Krypton.Navigator.KryptonPage kpMain;
        private Krypton.Navigator.KryptonPage kpFront;
        private Krypton.Navigator.KryptonPage kpOthers;
        /// <summary>
        /// Left sub-group tabs, filled lazily by PreparingSettingGroups and hidden for Favorites
        /// and in common-design mode.
        /// </summary>
        private Krypton.Navigator.KryptonNavigator knLeft;
        private Krypton.Toolkit.KryptonGroupBox kgbMain;
    }
}
