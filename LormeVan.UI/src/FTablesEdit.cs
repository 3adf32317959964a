/*
 * Edit dialog for one Table record. On load it binds the text boxes and the status list to the
 * table's properties and restores the saved window position and auto-code flag from a JSON file.
 * Save validates the required fields, then calls AddTable or UpdateTable depending on TypeChange,
 * and sets DialogResult to OK only when that call returns non-null. The auto-code checkbox and its
 * picture box fill the code from GetMaxCode; both are disabled while a code is present or when
 * editing. On closing, the position and flag are written back, and a context menu on the location
 * box updates the location of many tables at once.
 */
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Transactions;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Карточка нового или редактируемого стола
    /// </summary>
    public class FTablesEdit : Form
    {
        /// <summary>
        /// Record being edited; the data bindings added in Load write user input into its
        /// properties, and Save then persists this same object.
        /// </summary>
        private Table table;
        private Panel pBottomButtons;
        private Button btnCancel;
        private Button btnSave;
        private TabControl tcMain;
        private TabPage tpGeneral;
        private TextBox tbPrintName;
        private Label lblPrintName;
        private TextBox tbDisplayName;
        private Label lblDisplayName;
        private TextBox tbCode;
        private Label lblCode;
        private CheckBox chbAutoCode;
        private TextBox tbNote;
        private Label lblNote;
        private Label label1;
        private ComboBox cbStatus;
        private PictureBox pbCheck;
        private ToolTip ttMainEdit;
        private TextBox tbLocation;
        private Label lblLocation;
        private ContextMenuStrip cmsAdvanced;
        private ToolStripMenuItem tsmiApplyForGroups;
        private ToolStripMenuItem tsmiApplyForAllGoods;
        /// <summary>
        /// Источник данных
        /// </summary>
        private BindingSource bsTables = new BindingSource();
        /// <summary>
        /// Тип изменения
        /// </summary>
        public int TypeChange = 0;
        /// <summary>
        /// Доп параметр как либо группа
        /// </summary>
        public int GroupID = 1;
        /// <summary>
        /// Все данные указаны корректно
        /// </summary>
        public bool isIncorrectData = true;
        /// <summary>
        /// Это первый запуск формы
        /// </summary>
        private bool IsFirstStart = false;
        /// <summary>
        /// Owns the tooltip and context menu created in InitializeComponent, so Dispose releases
        /// them.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="table">Передаём стол</param>
        public FTablesEdit(Table table)
        {
            this.table = table;
            this.bsTables.DataSource = table.CacheData;
            // Controls only exist after this call; the bindings are added later in Load, once the
            // caller has set TypeChange.
            InitializeComponent();
        }

        /// <summary>
        /// Загрузка формы
        /// </summary>
        private void FUsersEdit_Load(object sender, EventArgs e)
        {
            // Bindings push control values into the table's same-named properties, so no manual
            // copying is needed before AddTable or UpdateTable.
            tbCode.DataBindings.Add("Text", table, "Code");
            tbDisplayName.DataBindings.Add("Text", table, "DisplayName");
            tbPrintName.DataBindings.Add("Text", table, "PrintName");
            tbLocation.DataBindings.Add("Text", table, "Location");
            tbNote.DataBindings.Add("Text", table, "Note");
            // Status is bound by index: 0 is the first list item, 1 the second, in the order added
            // in InitializeComponent.
            cbStatus.DataBindings.Add("SelectedIndex", table, "Status");
            // The code can only be generated for New and Copy; an edited table keeps its existing
            // code.
            chbAutoCode.Enabled = TypeChange == (int)TypesChanges.Edit ? false : true;
            pbCheck.Enabled = TypeChange == (int)TypesChanges.Edit ? false : true;
            Text = "Стол: " + tbDisplayName.Text;
            // Must run after TypeChange is known, because it sets IsFirstStart from it and then
            // sets chbAutoCode.Checked, which fires chbAutoCode_CheckedChanged.
            Deserializing();
            // Focus goes to the first field still to fill: the code if empty, otherwise the name.
            if (string.IsNullOrWhiteSpace(tbCode.Text))
                tbCode.Select();
            else
                tbDisplayName.Select();
        }

        /// <summary>
        /// Сохранение стола
        /// </summary>
        private void Save()
        {
            // CheckDataSave can also change tbCode by filling it from GetMaxCode.
            if (!CheckDataSave())
            {
                // None keeps the modal dialog open so the user can fix the highlighted fields.
                DialogResult = DialogResult.None;
                AppLogs.MessageLog("Данные заполнены не верно. Некорректные поля подсвечены красным цветом.", ELogStatus.Warning, true);
                return;
            }

            switch (TypeChange)
            {
                // Copy and New both insert a new row; any TypeChange value other than the three
                // handled leaves DialogResult unchanged.
                case (int)TypesChanges.Copy:
                case (int)TypesChanges.New:
                    // A null result counts as failure; the dialog stays open and nothing is
                    // retried.
                    if (table.AddTable() == null)
                    {
                        AppLogs.MessageLog("Создание стола завершилось не успешно. Возможна проблема с доступом к базе данных.", ELogStatus.Warning, true);
                        DialogResult = System.Windows.Forms.DialogResult.None;
                    }
                    else
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                    break;
                case (int)TypesChanges.Edit:
                    if (table.UpdateTable() == null)
                    {
                        AppLogs.MessageLog("Обновление данных стола завершилось не успешно. Возможна проблема с доступом к базе данных.", ELogStatus.Warning, true);
                        DialogResult = System.Windows.Forms.DialogResult.None;
                    }
                    else
                    {
                        // Only successful edits are written to the application log.
                        ApplicationLog.AddRecord("Редакция стола [" + table.DisplayName + "]", ELogStatus.Information, "TeltaRex Commerce");
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    break;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Автоматическая генерация Кода
        /// </summary>
        private void chbAutoCode_CheckedChanged(object sender, EventArgs e)
        {
            // In edit mode Deserializing sets this flag, so restoring the saved checkbox state
            // focuses the code box instead of replacing the existing code.
            if (IsFirstStart)
            {
                tbCode.Select();
                return;
            }
            if (chbAutoCode.Checked)
            {
                // Setting Text also fires TextChanged, which reaches CheckData and disables the
                // checkbox and picture box because the code is now non-empty.
                tbCode.Text = table.GetMaxCode();
                CheckData(tbCode);
                tbDisplayName.Select();
            }
            else
            {
                // Clearing the code re-enables the auto-code controls through TextChanged and
                // CheckData (New/Copy only).
                tbCode.Text = string.Empty;
                tbCode.Select();
            }
        }

        private void tbDisplayName_TextChanged(object sender, EventArgs e)
        {
            CheckData(sender as Control);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Обработка горячих клавиш
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees Esc and F9 before the
            // focused control does, from any field.
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
                case Keys.F9:
                    Save();
                    break;
            }
        }

        /// <summary>
        /// Только цифры
        /// </summary>
        private void OnlyNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ASCII 22, 3 and 24 are Ctrl+V, Ctrl+C and Ctrl+X and are let through; other keys
            // outside 48–57 (digits 0–9), apart from 8 (Backspace), are swallowed. Example: '5'
            // (53) passes, 'a' (97) is blocked.
            if (e.KeyChar == (char)22 || e.KeyChar == (char)3 || e.KeyChar == (char)24)
                e.Handled = false;
            else if ((e.KeyChar <= 47 || e.KeyChar >= 58) && e.KeyChar != 8)
                e.Handled = true;
        }

        private void pbCheck_Click(object sender, EventArgs e)
        {
            // Flipping Checked raises CheckedChanged, so a click on the picture follows the same
            // path as a click on the checkbox.
            chbAutoCode.Checked = chbAutoCode.Checked ? false : true;
        }

        /// <summary>
        /// Проверка данных на корректность
        /// </summary>
        private void CheckData(Control c)
        {
            // Typing any code locks the auto-code controls; emptying the box unlocks them for
            // New/Copy but keeps them disabled in edit mode.
            if (c.Name == "tbCode")
                if (string.IsNullOrWhiteSpace(c.Text))
                {
                    pbCheck.Enabled = TypeChange == (int)TypesChanges.Edit ? false : true;
                    chbAutoCode.Enabled = TypeChange == (int)TypesChanges.Edit ? false : true;
                    // If the box was checked, this raises CheckedChanged again, which clears the
                    // already empty code and focuses it.
                    chbAutoCode.Checked = false;
                }
                else
                {
                    pbCheck.Enabled = false;
                    chbAutoCode.Enabled = false;
                }

            // Besides the title, only the display name gets live highlighting; controls with other
            // names, such as tbPrintName, pass through with no change.
            if (c.Name == "tbDisplayName")
            {
                Text = "Стол: " + tbDisplayName.Text;
                if (string.IsNullOrWhiteSpace(c.Text))
                {
                    c.BackColor = Color.LightSalmon;
                    ttMainEdit.SetToolTip(c, "Имя не указано!");
                }
                else
                {
                    c.BackColor = Color.White;
                    ttMainEdit.SetToolTip(c, "");
                }
            }
        }

        /// <summary>
        /// Проверка сохранения
        /// </summary>
        private bool CheckDataSave()
        {
            // All three checks run so every empty field is highlighted at once; each Focus call
            // overrides the previous one, so focus ends on the last failing field. Example: empty
            // name and print name leave tbPrintName focused.
            bool check = true;
            if (string.IsNullOrWhiteSpace(tbCode.Text))
            {
                // An empty code is filled from GetMaxCode first; it is an error only when that
                // also yields empty text.
                tbCode.Text = table.GetMaxCode();

                if(string.IsNullOrWhiteSpace(tbCode.Text))
                {
                    tbCode.BackColor = Color.LightSalmon;
                    ttMainEdit.SetToolTip(tbCode, "Код не указан!");
                    tcMain.SelectedTab = tpGeneral;
                    tbCode.Focus();
                    check = false;
                }
            }
            if (string.IsNullOrWhiteSpace(tbDisplayName.Text))
            {
                tbDisplayName.BackColor = Color.LightSalmon;
                ttMainEdit.SetToolTip(tbDisplayName, "Имя не указано!");
                tcMain.SelectedTab = tpGeneral;
                tbDisplayName.Focus();
                check = false;
            }
            if (string.IsNullOrWhiteSpace(tbPrintName.Text))
            {
                tbPrintName.BackColor = Color.LightSalmon;
                ttMainEdit.SetToolTip(tbPrintName, "Имя для печати не указано!");
                tcMain.SelectedTab = tpGeneral;
                tbPrintName.Focus();
                check = false;
            }

            return check;
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            CheckData(sender as Control);
        }

        private void FUsersEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including Cancel and Esc, so position and flag are saved either
            // way.
            Serializing();
        }

        /// <summary>
        /// Сериализация формы
        /// </summary>
        private void Serializing()
        {
            try
            {
                SerializationData dataJson = new SerializationData();
                dataJson.FormEdit = new FormEdit();
                dataJson.FormEdit.AutoCode = chbAutoCode.Checked;
                dataJson.FormEdit.LocationX = Location.X;
                dataJson.FormEdit.LocationY = Location.Y;
                string json = JsonConvert.SerializeObject(dataJson, Formatting.Indented);
                // File name comes from the form's Name, which is "FTablesEdit"; failures are
                // logged, not thrown, so closing is never blocked.
                File.WriteAllText(Paths.GetPathSerialization + Name + ".json", json);
            }
            catch(Exception e)
            {
                AppLogs.MessageLog(e, "Ошибка сериализация формы столы", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Десериализация формы
        /// </summary>
        private void Deserializing()
        {
            try
            {
                string path = Paths.GetPathSerialization + Name + ".json";
                FileInfo fi = new FileInfo(path);
                // No file yet means the designer defaults stay, including the CenterParent start
                // position.
                if (!fi.Exists)
                    return;
                string json = File.ReadAllText(path);
                SerializationData serialize = JsonConvert.DeserializeObject<SerializationData>(json);
                if (serialize == null)
                    return;
                Location = new Point(serialize.FormEdit.LocationX, serialize.FormEdit.LocationY);
                switch (TypeChange)
                {
                    case (int)TypesChanges.New:
                    case (int)TypesChanges.Copy:
                        // IsFirstStart must be set before Checked below, because the
                        // CheckedChanged handler reads it.
                        IsFirstStart = false;
                        break;
                    default:
                        IsFirstStart = true;
                        break;
                }
                // A change from the default false raises CheckedChanged; for New or Copy a saved
                // true therefore generates a code straight away.
                chbAutoCode.Checked = serialize.FormEdit.AutoCode;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Ошибка десериализация формы столы", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Массовое обновление свойстве
        /// </summary>
        private void UpdateData_Click(object sender, EventArgs e)
        {
            // The bulk update goes to storage immediately, independent of Save or Cancel on this
            // dialog.
            if (!(MessageBox.Show("Данное изменение будет применено сразу же. Желаете продолжить?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                return;
            int id = 0;
            string log = string.Empty;
            string parameter = string.Empty;
            // The group item passes the table's GroupID; the all-tables item leaves id at 0.
            if((sender as ToolStripMenuItem).Name == "tsmiApplyForGroups")
                id = table.GroupID;
            // SourceControl is the control the menu was opened from; only tbLocation has a case,
            // and any other name leaves log and parameter empty but still shows both messages.
            switch (cmsAdvanced.SourceControl.Name)
            {
                case "tbLocation":
                    table.UpdateLocation(tbLocation.Text, id);
                    log = lblLocation.Text;
                    parameter = tbLocation.Text;
                    break;
            }
            AppLogs.MessageLog("Массовое изменение для [" + log + "] выполнено. Для отображения изменений требуется обязательно перезапустить справочник.", ELogStatus.Information, true);
            ApplicationLog.AddRecord("Пользователь изменил [" + log + "] на [" + parameter + "] для всех столов.", ELogStatus.Warning, "TeltaRex Commerce");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, wires all event handlers, and sets KeyPreview, so events only start
        /// firing after this call.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pBottomButtons = new Panel();
            btnCancel = new Button();
            btnSave = new Button();
            tcMain = new TabControl();
            tpGeneral = new TabPage();
            tbLocation = new TextBox();
            cmsAdvanced = new ContextMenuStrip(components);
            tsmiApplyForGroups = new ToolStripMenuItem();
            tsmiApplyForAllGoods = new ToolStripMenuItem();
            lblLocation = new Label();
            tbNote = new TextBox();
            lblNote = new Label();
            chbAutoCode = new CheckBox();
            pbCheck = new PictureBox();
            label1 = new Label();
            cbStatus = new ComboBox();
            tbPrintName = new TextBox();
            lblPrintName = new Label();
            tbDisplayName = new TextBox();
            lblDisplayName = new Label();
            tbCode = new TextBox();
            lblCode = new Label();
            ttMainEdit = new ToolTip(components);
            pBottomButtons.SuspendLayout();
            tcMain.SuspendLayout();
            tpGeneral.SuspendLayout();
            cmsAdvanced.SuspendLayout();
            ((ISupportInitialize)pbCheck).BeginInit();
            SuspendLayout();
            // pBottomButtons
            pBottomButtons.BackColor = Color.White;
            pBottomButtons.Controls.Add(btnCancel);
            pBottomButtons.Controls.Add(btnSave);
            pBottomButtons.Dock = DockStyle.Bottom;
            pBottomButtons.Location = new Point(0, 214);
            pBottomButtons.Name = "pBottomButtons";
            pBottomButtons.Size = new Size(442, 50);
            pBottomButtons.TabIndex = 3;
            // btnCancel
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.BackColor = Color.Gray;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(257, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(182, 44);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // btnSave
            btnSave.BackColor = Color.ForestGreen;
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(3, 3);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(182, 44);
            btnSave.TabIndex = 2;
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // tcMain
            tcMain.Controls.Add(tpGeneral);
            tcMain.Dock = DockStyle.Fill;
            tcMain.Location = new Point(0, 0);
            tcMain.Name = "tcMain";
            tcMain.SelectedIndex = 0;
            tcMain.Size = new Size(442, 214);
            tcMain.TabIndex = 4;
            // tpGeneral
            tpGeneral.BackColor = Color.WhiteSmoke;
            tpGeneral.Controls.Add(tbLocation);
            tpGeneral.Controls.Add(lblLocation);
            tpGeneral.Controls.Add(tbNote);
            tpGeneral.Controls.Add(lblNote);
            tpGeneral.Controls.Add(chbAutoCode);
            tpGeneral.Controls.Add(pbCheck);
            tpGeneral.Controls.Add(label1);
            tpGeneral.Controls.Add(cbStatus);
            tpGeneral.Controls.Add(tbPrintName);
            tpGeneral.Controls.Add(lblPrintName);
            tpGeneral.Controls.Add(tbDisplayName);
            tpGeneral.Controls.Add(lblDisplayName);
            tpGeneral.Controls.Add(tbCode);
            tpGeneral.Controls.Add(lblCode);
            tpGeneral.Location = new Point(4, 22);
            tpGeneral.Name = "tpGeneral";
            tpGeneral.Padding = new Padding(3);
            tpGeneral.Size = new Size(434, 188);
            tpGeneral.TabIndex = 0;
            tpGeneral.Text = "Основная";
            // tbLocation
            tbLocation.BorderStyle = BorderStyle.FixedSingle;
            tbLocation.ContextMenuStrip = cmsAdvanced;
            tbLocation.Location = new Point(222, 19);
            tbLocation.MaxLength = 50;
            tbLocation.Name = "tbLocation";
            tbLocation.Size = new Size(206, 21);
            tbLocation.TabIndex = 43;
            // cmsAdvanced
            cmsAdvanced.Items.AddRange(new ToolStripItem[] { tsmiApplyForGroups, tsmiApplyForAllGoods });
            cmsAdvanced.Name = "cmsAdvanced";
            cmsAdvanced.Size = new Size(260, 70);
            // tsmiApplyForGroups
            tsmiApplyForGroups.Name = "tsmiApplyForGroups";
            tsmiApplyForGroups.Size = new Size(259, 22);
            tsmiApplyForGroups.Text = "Применить для столов из группы";
            tsmiApplyForGroups.Click += UpdateData_Click;
            // tsmiApplyForAllGoods
            tsmiApplyForAllGoods.Image = LormeVan.UI.Properties.Resources.Table32;
            tsmiApplyForAllGoods.Name = "tsmiApplyForAllGoods";
            tsmiApplyForAllGoods.Size = new Size(259, 22);
            tsmiApplyForAllGoods.Text = "Применить для всех столов";
            tsmiApplyForAllGoods.Click += UpdateData_Click;
            // lblLocation
            lblLocation.AutoSize = true;
            lblLocation.Location = new Point(219, 3);
            lblLocation.Name = "lblLocation";
            lblLocation.Size = new Size(92, 13);
            lblLocation.TabIndex = 42;
            lblLocation.Text = "Расположение";
            ttMainEdit.SetToolTip(lblLocation, "Расположение, например: Этаж 1, Терасса, Зал обеденный");
            // tbNote
            tbNote.BorderStyle = BorderStyle.FixedSingle;
            tbNote.Location = new Point(10, 99);
            tbNote.MaxLength = 255;
            tbNote.Multiline = true;
            tbNote.Name = "tbNote";
            tbNote.Size = new Size(416, 42);
            tbNote.TabIndex = 18;
            // lblNote
            lblNote.AutoSize = true;
            lblNote.Location = new Point(7, 83);
            lblNote.Name = "lblNote";
            lblNote.Size = new Size(78, 13);
            lblNote.TabIndex = 17;
            lblNote.Text = "Примечание";
            // chbAutoCode
            chbAutoCode.AutoSize = true;
            chbAutoCode.Cursor = Cursors.Hand;
            chbAutoCode.Location = new Point(193, 23);
            chbAutoCode.Name = "chbAutoCode";
            chbAutoCode.Size = new Size(15, 14);
            chbAutoCode.TabIndex = 10;
            ttMainEdit.SetToolTip(chbAutoCode, "Автоматическая генерация кода");
            chbAutoCode.UseVisualStyleBackColor = true;
            chbAutoCode.CheckedChanged += chbAutoCode_CheckedChanged;
            // pbCheck
            pbCheck.BorderStyle = BorderStyle.FixedSingle;
            pbCheck.Cursor = Cursors.Hand;
            pbCheck.Location = new Point(183, 19);
            pbCheck.Name = "pbCheck";
            pbCheck.Size = new Size(33, 21);
            pbCheck.TabIndex = 41;
            pbCheck.TabStop = false;
            ttMainEdit.SetToolTip(pbCheck, "Автоматическая генерация кода");
            pbCheck.Click += pbCheck_Click;
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(7, 144);
            label1.Name = "label1";
            label1.Size = new Size(69, 13);
            label1.TabIndex = 16;
            label1.Text = "Состояние";
            // cbStatus
            cbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cbStatus.FormattingEnabled = true;
            cbStatus.Items.AddRange(new object[] { "Скрытый", "Доступен" });
            cbStatus.Location = new Point(10, 160);
            cbStatus.Name = "cbStatus";
            cbStatus.Size = new Size(206, 21);
            cbStatus.TabIndex = 15;
            // tbPrintName
            tbPrintName.BorderStyle = BorderStyle.FixedSingle;
            tbPrintName.Location = new Point(222, 59);
            tbPrintName.MaxLength = 255;
            tbPrintName.Name = "tbPrintName";
            tbPrintName.Size = new Size(204, 21);
            tbPrintName.TabIndex = 5;
            tbPrintName.TextChanged += TextBox_TextChanged;
            // lblPrintName
            lblPrintName.AutoSize = true;
            lblPrintName.Location = new Point(220, 43);
            lblPrintName.Name = "lblPrintName";
            lblPrintName.Size = new Size(99, 13);
            lblPrintName.TabIndex = 4;
            lblPrintName.Text = "Имя для печати";
            // tbDisplayName
            tbDisplayName.BorderStyle = BorderStyle.FixedSingle;
            tbDisplayName.Location = new Point(10, 59);
            tbDisplayName.MaxLength = 255;
            tbDisplayName.Name = "tbDisplayName";
            tbDisplayName.Size = new Size(206, 21);
            tbDisplayName.TabIndex = 3;
            tbDisplayName.TextChanged += tbDisplayName_TextChanged;
            // lblDisplayName
            lblDisplayName.AutoSize = true;
            lblDisplayName.Location = new Point(7, 43);
            lblDisplayName.Name = "lblDisplayName";
            lblDisplayName.Size = new Size(35, 13);
            lblDisplayName.TabIndex = 2;
            lblDisplayName.Text = "Стол";
            // tbCode
            tbCode.BorderStyle = BorderStyle.FixedSingle;
            tbCode.Location = new Point(10, 19);
            tbCode.MaxLength = 50;
            tbCode.Name = "tbCode";
            tbCode.Size = new Size(174, 21);
            tbCode.TabIndex = 1;
            tbCode.TextChanged += TextBox_TextChanged;
            // lblCode
            lblCode.AutoSize = true;
            lblCode.Location = new Point(7, 3);
            lblCode.Name = "lblCode";
            lblCode.Size = new Size(30, 13);
            lblCode.TabIndex = 0;
            lblCode.Text = "Код";
            // ttMainEdit
            ttMainEdit.AutoPopDelay = 5000;
            ttMainEdit.InitialDelay = 0;
            ttMainEdit.ReshowDelay = 100;
            // FTablesEdit
            AutoScaleDimensions = new SizeF(7f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(442, 264);
            Controls.Add(tcMain);
            Controls.Add(pBottomButtons);
            Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FTablesEdit";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Стол";
            FormClosing += FUsersEdit_FormClosing;
            Load += FUsersEdit_Load;
            pBottomButtons.ResumeLayout(false);
            tcMain.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            tpGeneral.PerformLayout();
            cmsAdvanced.ResumeLayout(false);
            ((ISupportInitialize)pbCheck).EndInit();
            ResumeLayout(false);
        }
    }
}
