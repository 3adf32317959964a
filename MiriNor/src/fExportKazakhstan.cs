/*
 * A Windows Forms dialog that exports data for a chosen date period into a chosen folder. The
 * export work is done by a MethodsExport1CKZ instance, and its progress messages are shown in the
 * status bar. On Load, the saved period, outlet selection and output folder are restored from
 * settings stored under the form's name. They are saved again before each export and when the form
 * closes. The two date pickers keep start no later than end through their ValueChanged handlers,
 * and the Yesterday/Today links set both pickers at once.
 */
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using LormeVan.BusinesLogic.API.TeltaRexMetrics;
using LormeVan.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MiriNor
{
    public class fExportKazakhstan : Form
    {
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private Panel pTop;
        private Label labelProductName;
        private Panel pBottom;
        private Button btnStartExport;
        private TabControl tcMain;
        private TabPage tpMain;
        private Panel pMain;
        private Label lblPeriodDate;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private TabPage tpSettings;
        private Panel pSettings;
        private GroupBox gbExport;
        private Label lblPathOut;
        private TextBox tbPathOut;
        private Button btnPathOut;
        private Button btnObjects;
        private TextBox tbObjects;
        private Label lblObjects;
        private Button btnStartImport;
        private StatusStrip statusStrip1;
        private LinkLabel llToDay;
        private LinkLabel llYesterday;
        private ToolStripStatusLabel tsslInfo;

        /// <summary>
        /// Comma-separated IDs of the selected outlets, in the same order as the names in
        /// tbObjects; it is persisted as ListObjects.ValueAdv and starts empty until settings are
        /// restored or a selection is made.
        /// </summary>
        private string ObjectsID = string.Empty;
        /// <summary>
        /// One instance serves every export click, so its paths field and ChangeDocType subscribers
        /// carry over from one click to the next.
        /// </summary>
        MethodsExport1CKZ methods = new MethodsExport1CKZ();
        #region Methods
        public fExportKazakhstan()
        {
            InitializeComponent();

            // Name is read after InitializeComponent has set it to "fExportKazakhstan", so the
            // statistic is recorded under that name.
            Metrics.AddStatisticsAsync(new ItemStatistics() { MethodName = Name, Note = "Открытие окна 1С Казахстан" });
        }

        #region Function
        /// <summary>
        /// Сериализация
        /// </summary>
        private void Serializing()
        {
            // A failure to save is logged and otherwise ignored, so closing the window never fails
            // because of it.
            try
            {
                // The nested FormExport1CKazakhstan object is created up front because the
                // following lines write into its properties.
                var SettingsForm = new SerializationData
                {
                    FormExport1CKazakhstan = new FormExport1CKazakhstan()
                };

                SettingsForm.FormExport1CKazakhstan.DateStart = dtpStart.Value;
                SettingsForm.FormExport1CKazakhstan.DateEnd = dtpEnd.Value;
                SettingsForm.FormExport1CKazakhstan.ListObjects = new ListValue { Name = "Objects", Value = tbObjects.Text, ValueAdv = ObjectsID };
                SettingsForm.FormExport1CKazakhstan.PathOut = tbPathOut.Text;

                // The key is the form's Name, the same key Deserializing passes to Load, so a save
                // and a later restore pair up.
                Serializing_v2.Save($"{this.Name}", SettingsForm, false);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Ошибка сериализации просмотра формы [{nameof(FormExport1CKazakhstan)}].", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Десериализация
        /// </summary>
        private void Deserializing()
        {
            try
            {
                // When no saved settings exist, the controls keep their designer values.
                if (!Serializing_v2.Load(this.Name, out SerializationData SettingsForm)) { return; }

                // Assigning start before end fires dtpStart_ValueChanged; if the saved start is
                // later than the current end, end is first pulled up to it and then overwritten
                // with the saved end.
                dtpStart.Value = SettingsForm.FormExport1CKazakhstan.DateStart;
                dtpEnd.Value = SettingsForm.FormExport1CKazakhstan.DateEnd;
                tbObjects.Text = SettingsForm.FormExport1CKazakhstan.ListObjects.Value;
                ObjectsID = SettingsForm.FormExport1CKazakhstan.ListObjects.ValueAdv;
                tbPathOut.Text = SettingsForm.FormExport1CKazakhstan.PathOut;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Ошибка десериализации формы [{nameof(FormExport1CKazakhstan)}].", ELogStatus.Information, false, true);
            }
        }
        #endregion

        #region Events
        private void btnStartExport_Click(object sender, EventArgs e)
        {
            // Settings are saved before exporting, so the chosen period and folder persist even if
            // the export throws.
            Serializing();
            // The path string goes unchanged to methods.paths; when it comes from the browse
            // dialog or the default, it ends with a backslash.
            string path = tbPathOut.Text;
            // The output folder is created when missing, because the path may be the default that
            // Load filled in and not yet exist on disk.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // The period is widened to whole days: start at 00:00:00 of the first day, end at
            // 23:59:59 of the last, so 05.03 to 06.03 covers 05.03 00:00:00 through 06.03 23:59:59
            // whatever times the pickers hold.
            DateTime periodStart = new DateTime(dtpStart.Value.Year, dtpStart.Value.Month, dtpStart.Value.Day, 00, 00, 00);
            // The seconds part stops at 59, so any instant after 23:59:59 within the last day
            // falls outside the period.
            DateTime periodEnd = new DateTime(dtpEnd.Value.Year, dtpEnd.Value.Month, dtpEnd.Value.Day, 23, 59, 59);
            // The handler is added on every click and never removed, so after three exports each
            // status update reaches OpData_ChangeDocType three times on the same shared methods
            // instance.
            methods.ChangeDocType += new MethodsExport1CKZ.С1EventArgsHandler(OpData_ChangeDocType);
            methods.paths = path;
            // GetFile runs on the UI thread, so the form stays unresponsive until it returns. If
            // it throws, the exception leaves this handler and the success message below is not
            // logged.
            methods.GetFile(periodStart, periodEnd);
            AppLogs.MessageLog("Выгрузка завершена успешно", ELogStatus.Information, true);
        }

        private void OpData_ChangeDocType(object sender, С1EventArgs e)
        {
            // Each event replaces the previous status text rather than appending to it, so only
            // the latest step is visible.
            tsslInfo.Text = e.Text;
            // Refresh repaints at once so the status text shows while GetFile keeps the UI thread
            // busy.
            Refresh();
        }

        /// <summary>
        /// Runs on every close. When the form is shown with ShowDialog, setting DialogResult in
        /// btnStartImport_Click closes it, which also triggers this save.
        /// </summary>
        private void fEportKazakhstan_FormClosed(object sender, FormClosedEventArgs e)
        {
            Serializing();
        }
        /// <summary>
        /// Runs after the constructor and before the form is first shown, so the restored values
        /// are visible from the start.
        /// </summary>
        private void fEportKazakhstan_Load(object sender, EventArgs e)
        {
            Deserializing();
            // When nothing was restored or the saved path is blank, the default folder is the 1C
            // Kazakhstan path with an Out subfolder.
            if (string.IsNullOrWhiteSpace(tbPathOut.Text))
            {
                // The appended "Out\\" gives the default the same trailing-backslash form that
                // btnPathOut_Click produces.
                tbPathOut.Text = Paths.GetPath1CKazakhstan + "Out\\";
            }
        }

        /// <summary>
        /// The two handlers keep start never later than end; a change to one pulls the other along,
        /// and the second ValueChanged finds the pair equal and stops.
        /// </summary>
        private void dtpEnd_ValueChanged(object sender, EventArgs e)
        {
            if (dtpStart.Value > dtpEnd.Value)
            {
                dtpStart.Value = dtpEnd.Value;
            }
        }

        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            if (dtpStart.Value > dtpEnd.Value)
            {
                dtpEnd.Value = dtpStart.Value;
            }
        }

        private void btnObjects_Click(object sender, EventArgs e)
        {
            Object_v3.GetObjects();

            using (FDictionary Form = new FDictionary("", "", false))
            {
                Form.TypeData = 4;
                Form.TypeChange = 5;
                // Cancelling the dictionary leaves both ObjectsID and tbObjects unchanged.
                if (Form.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) { return; }
                // An empty selection leaves the previous outlets unchanged.
                if (Form.selectedItems == null || Form.selectedItems.Count == 0) { return; }

                // IDs and display names are joined in the same order, so the nth ID matches the
                // nth name.
                ObjectsID = string.Join(",", Form.selectedItems.Select(o => o.ID));
                tbObjects.Text = string.Join(",", Form.selectedItems.Select(o => o.DisplayName));
            }
        }

        private void btnPathOut_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The browser opens at the current output folder, so the user starts from the
                // existing choice.
                dialog.SelectedPath = tbPathOut.Text;
                if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) { return; }
                string selected = dialog.SelectedPath;
                // A trailing separator is added so the stored path has one consistent form, e.g.
                // D:\Out becomes D:\Out\; a root such as D:\ already ends with one and is left
                // unchanged.
                if (!selected.EndsWith("\\")) { selected += "\\"; }
                tbPathOut.Text = selected;
            }
        }

        private void llYesterday_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Start is set first; if yesterday is later than the current end,
            // dtpStart_ValueChanged moves end too, then end is set again to the same day.
            dtpStart.Value = DateTime.Now.AddDays(-1);
            dtpEnd.Value = DateTime.Now.AddDays(-1);
        }

        private void llToDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The current time of day is kept in both pickers, but btnStartExport_Click widens the
            // period to whole days, so only the date matters.
            dtpStart.Value = DateTime.Now;
            dtpEnd.Value = DateTime.Now;
        }
        #endregion

        #endregion

        private void btnStartImport_Click(object sender, EventArgs e)
        {
            // This button only closes the dialog, returning Cancel.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created; base.Dispose then disposes the
            // child controls added to the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-row table: a 62-pixel dark header, a tab control filling the middle
        /// (period on one tab, output folder on the other), and a 60-pixel button bar, with the
        /// status strip docked below. The outlet label, text box and button are created with
        /// Visible set to false.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new TableLayoutPanel();
            this.pTop = new Panel();
            this.labelProductName = new Label();
            this.pBottom = new Panel();
            this.btnStartImport = new Button();
            this.btnStartExport = new Button();
            this.tcMain = new TabControl();
            this.tpMain = new TabPage();
            this.pMain = new Panel();
            this.llToDay = new LinkLabel();
            this.llYesterday = new LinkLabel();
            this.lblPeriodDate = new Label();
            this.dtpStart = new DateTimePicker();
            this.dtpEnd = new DateTimePicker();
            this.tpSettings = new TabPage();
            this.pSettings = new Panel();
            this.gbExport = new GroupBox();
            this.lblPathOut = new Label();
            this.tbPathOut = new TextBox();
            this.btnPathOut = new Button();
            this.btnObjects = new Button();
            this.tbObjects = new TextBox();
            this.lblObjects = new Label();
            this.statusStrip1 = new StatusStrip();
            this.tsslInfo = new ToolStripStatusLabel();
            this.tlpMain.SuspendLayout();
            this.pTop.SuspendLayout();
            this.pBottom.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpMain.SuspendLayout();
            this.pMain.SuspendLayout();
            this.tpSettings.SuspendLayout();
            this.pSettings.SuspendLayout();
            this.gbExport.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pTop, 0, 0);
            this.tlpMain.Controls.Add(this.pBottom, 0, 2);
            this.tlpMain.Controls.Add(this.tcMain, 0, 1);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Margin = new Padding(4);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 62F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tlpMain.Size = new Size(433, 347);
            this.tlpMain.TabIndex = 16;
            // 
            // pTop
            // 
            this.pTop.BackColor = Color.FromArgb(64, 64, 64);
            this.pTop.Controls.Add(this.labelProductName);
            this.pTop.Dock = DockStyle.Fill;
            this.pTop.Location = new Point(0, 0);
            this.pTop.Margin = new Padding(0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new Size(433, 62);
            this.pTop.TabIndex = 30;
            // 
            // labelProductName
            // 
            this.labelProductName.Dock = DockStyle.Top;
            this.labelProductName.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelProductName.ForeColor = Color.White;
            this.labelProductName.Location = new Point(0, 0);
            this.labelProductName.Margin = new Padding(0);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Padding = new Padding(13, 0, 0, 0);
            this.labelProductName.Size = new Size(433, 58);
            this.labelProductName.TabIndex = 26;
            this.labelProductName.Text = "Экспорт в 1С";
            this.labelProductName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pBottom
            // 
            this.pBottom.BackColor = Color.White;
            this.pBottom.Controls.Add(this.btnStartImport);
            this.pBottom.Controls.Add(this.btnStartExport);
            this.pBottom.Dock = DockStyle.Fill;
            this.pBottom.Location = new Point(0, 287);
            this.pBottom.Margin = new Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new Size(433, 60);
            this.pBottom.TabIndex = 13;
            // 
            // btnStartImport
            // 
            this.btnStartImport.BackColor = Color.Gray;
            this.btnStartImport.Dock = DockStyle.Right;
            this.btnStartImport.FlatAppearance.BorderSize = 0;
            this.btnStartImport.FlatStyle = FlatStyle.Flat;
            this.btnStartImport.Font = new Font("Verdana", 9.75F);
            this.btnStartImport.ForeColor = Color.White;
            this.btnStartImport.Location = new Point(252, 0);
            this.btnStartImport.Margin = new Padding(4);
            this.btnStartImport.Name = "btnStartImport";
            this.btnStartImport.Size = new Size(181, 60);
            this.btnStartImport.TabIndex = 1;
            this.btnStartImport.Text = "Закрыть";
            this.btnStartImport.UseVisualStyleBackColor = false;
            this.btnStartImport.Click += new EventHandler(this.btnStartImport_Click);
            // 
            // btnStartExport
            // 
            this.btnStartExport.BackColor = Color.DarkOrange;
            this.btnStartExport.Dock = DockStyle.Left;
            this.btnStartExport.FlatAppearance.BorderSize = 0;
            this.btnStartExport.FlatStyle = FlatStyle.Flat;
            this.btnStartExport.Font = new Font("Verdana", 9.75F);
            this.btnStartExport.ForeColor = Color.White;
            this.btnStartExport.Location = new Point(0, 0);
            this.btnStartExport.Margin = new Padding(4);
            this.btnStartExport.Name = "btnStartExport";
            this.btnStartExport.Size = new Size(167, 60);
            this.btnStartExport.TabIndex = 0;
            this.btnStartExport.Text = "Выгрузить";
            this.btnStartExport.UseVisualStyleBackColor = false;
            this.btnStartExport.Click += new EventHandler(this.btnStartExport_Click);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpMain);
            this.tcMain.Controls.Add(this.tpSettings);
            this.tcMain.Dock = DockStyle.Fill;
            this.tcMain.Location = new Point(3, 65);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new Size(427, 219);
            this.tcMain.TabIndex = 31;
            // 
            // tpMain
            // 
            this.tpMain.Controls.Add(this.pMain);
            this.tpMain.Location = new Point(4, 25);
            this.tpMain.Name = "tpMain";
            this.tpMain.Padding = new Padding(3);
            this.tpMain.Size = new Size(419, 190);
            this.tpMain.TabIndex = 0;
            this.tpMain.Text = "Выгрузка";
            this.tpMain.UseVisualStyleBackColor = true;
            // 
            // pMain
            // 
            this.pMain.Controls.Add(this.llToDay);
            this.pMain.Controls.Add(this.llYesterday);
            this.pMain.Controls.Add(this.lblPeriodDate);
            this.pMain.Controls.Add(this.dtpStart);
            this.pMain.Controls.Add(this.dtpEnd);
            this.pMain.Dock = DockStyle.Fill;
            this.pMain.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pMain.Location = new Point(3, 3);
            this.pMain.Margin = new Padding(0);
            this.pMain.Name = "pMain";
            this.pMain.Size = new Size(413, 184);
            this.pMain.TabIndex = 16;
            // 
            // llToDay
            // 
            this.llToDay.AutoSize = true;
            this.llToDay.Location = new Point(204, 60);
            this.llToDay.Name = "llToDay";
            this.llToDay.Size = new Size(68, 17);
            this.llToDay.TabIndex = 5;
            this.llToDay.TabStop = true;
            this.llToDay.Text = "Сегодня";
            this.llToDay.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llToDay_LinkClicked);
            // 
            // llYesterday
            // 
            this.llYesterday.AutoSize = true;
            this.llYesterday.Location = new Point(151, 60);
            this.llYesterday.Name = "llYesterday";
            this.llYesterday.Size = new Size(51, 17);
            this.llYesterday.TabIndex = 4;
            this.llYesterday.TabStop = true;
            this.llYesterday.Text = "Вчера";
            this.llYesterday.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llYesterday_LinkClicked);
            // 
            // lblPeriodDate
            // 
            this.lblPeriodDate.AutoSize = true;
            this.lblPeriodDate.Location = new Point(3, 11);
            this.lblPeriodDate.Name = "lblPeriodDate";
            this.lblPeriodDate.Size = new Size(62, 17);
            this.lblPeriodDate.TabIndex = 3;
            this.lblPeriodDate.Text = "Период";
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new Point(7, 30);
            this.dtpStart.Margin = new Padding(3, 2, 3, 2);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new Size(195, 24);
            this.dtpStart.TabIndex = 1;
            this.dtpStart.ValueChanged += new EventHandler(this.dtpStart_ValueChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new Point(208, 30);
            this.dtpEnd.Margin = new Padding(3, 2, 3, 2);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new Size(202, 24);
            this.dtpEnd.TabIndex = 2;
            this.dtpEnd.ValueChanged += new EventHandler(this.dtpEnd_ValueChanged);
            // 
            // tpSettings
            // 
            this.tpSettings.Controls.Add(this.pSettings);
            this.tpSettings.Location = new Point(4, 25);
            this.tpSettings.Name = "tpSettings";
            this.tpSettings.Padding = new Padding(3);
            this.tpSettings.Size = new Size(419, 190);
            this.tpSettings.TabIndex = 1;
            this.tpSettings.Text = "Настройки";
            this.tpSettings.UseVisualStyleBackColor = true;
            // 
            // pSettings
            // 
            this.pSettings.Controls.Add(this.gbExport);
            this.pSettings.Dock = DockStyle.Fill;
            this.pSettings.Location = new Point(3, 3);
            this.pSettings.Name = "pSettings";
            this.pSettings.Size = new Size(413, 184);
            this.pSettings.TabIndex = 0;
            // 
            // gbExport
            // 
            this.gbExport.Controls.Add(this.lblPathOut);
            this.gbExport.Controls.Add(this.tbPathOut);
            this.gbExport.Controls.Add(this.btnPathOut);
            this.gbExport.Controls.Add(this.btnObjects);
            this.gbExport.Controls.Add(this.tbObjects);
            this.gbExport.Controls.Add(this.lblObjects);
            this.gbExport.ForeColor = Color.Blue;
            this.gbExport.Location = new Point(12, 4);
            this.gbExport.Name = "gbExport";
            this.gbExport.Size = new Size(398, 188);
            this.gbExport.TabIndex = 28;
            this.gbExport.TabStop = false;
            this.gbExport.Text = "Выгрузка данных";
            // 
            // lblPathOut
            // 
            this.lblPathOut.AutoSize = true;
            this.lblPathOut.ForeColor = SystemColors.ControlText;
            this.lblPathOut.Location = new Point(6, 18);
            this.lblPathOut.Name = "lblPathOut";
            this.lblPathOut.Size = new Size(193, 16);
            this.lblPathOut.TabIndex = 15;
            this.lblPathOut.Text = "Папка выгружаемых файлов";
            // 
            // tbPathOut
            // 
            this.tbPathOut.BorderStyle = BorderStyle.FixedSingle;
            this.tbPathOut.Font = new Font("Microsoft Sans Serif", 9F);
            this.tbPathOut.ForeColor = SystemColors.ControlText;
            this.tbPathOut.Location = new Point(10, 36);
            this.tbPathOut.Margin = new Padding(3, 2, 3, 2);
            this.tbPathOut.Name = "tbPathOut";
            this.tbPathOut.ReadOnly = true;
            this.tbPathOut.Size = new Size(321, 24);
            this.tbPathOut.TabIndex = 14;
            // 
            // btnPathOut
            // 
            this.btnPathOut.BackColor = Color.Silver;
            this.btnPathOut.FlatAppearance.BorderColor = Color.Black;
            this.btnPathOut.FlatStyle = FlatStyle.Flat;
            this.btnPathOut.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            this.btnPathOut.ForeColor = SystemColors.ControlText;
            this.btnPathOut.Location = new Point(331, 36);
            this.btnPathOut.Margin = new Padding(4);
            this.btnPathOut.Name = "btnPathOut";
            this.btnPathOut.Size = new Size(49, 26);
            this.btnPathOut.TabIndex = 16;
            this.btnPathOut.Text = "...";
            this.btnPathOut.UseVisualStyleBackColor = false;
            this.btnPathOut.Click += new EventHandler(this.btnPathOut_Click);
            // 
            // btnObjects
            // 
            this.btnObjects.BackColor = Color.Silver;
            this.btnObjects.FlatAppearance.BorderColor = Color.Black;
            this.btnObjects.FlatStyle = FlatStyle.Flat;
            this.btnObjects.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            this.btnObjects.ForeColor = SystemColors.ControlText;
            this.btnObjects.Location = new Point(332, 84);
            this.btnObjects.Margin = new Padding(4);
            this.btnObjects.Name = "btnObjects";
            this.btnObjects.Size = new Size(48, 26);
            this.btnObjects.TabIndex = 23;
            this.btnObjects.Text = "...";
            this.btnObjects.UseVisualStyleBackColor = false;
            this.btnObjects.Visible = false;
            this.btnObjects.Click += new EventHandler(this.btnObjects_Click);
            // 
            // tbObjects
            // 
            this.tbObjects.BorderStyle = BorderStyle.FixedSingle;
            this.tbObjects.Font = new Font("Microsoft Sans Serif", 9F);
            this.tbObjects.ForeColor = SystemColors.ControlText;
            this.tbObjects.Location = new Point(11, 84);
            this.tbObjects.Margin = new Padding(3, 2, 3, 2);
            this.tbObjects.Name = "tbObjects";
            this.tbObjects.ReadOnly = true;
            this.tbObjects.Size = new Size(321, 24);
            this.tbObjects.TabIndex = 21;
            this.tbObjects.Visible = false;
            // 
            // lblObjects
            // 
            this.lblObjects.AutoSize = true;
            this.lblObjects.ForeColor = SystemColors.ControlText;
            this.lblObjects.Location = new Point(7, 65);
            this.lblObjects.Name = "lblObjects";
            this.lblObjects.Size = new Size(68, 16);
            this.lblObjects.TabIndex = 22;
            this.lblObjects.Text = "Объекты:";
            this.lblObjects.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new Size(20, 20);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.tsslInfo });
            this.statusStrip1.Location = new Point(0, 347);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(433, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslInfo
            // 
            this.tsslInfo.Name = "tsslInfo";
            this.tsslInfo.Size = new Size(0, 16);
            // 
            // fExportKazakhstan
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(433, 369);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fExportKazakhstan";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Выгрузка данных";
            this.FormClosed += new FormClosedEventHandler(this.fEportKazakhstan_FormClosed);
            this.Load += new EventHandler(this.fEportKazakhstan_Load);
            this.tlpMain.ResumeLayout(false);
            this.pTop.ResumeLayout(false);
            this.pBottom.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpMain.ResumeLayout(false);
            this.pMain.ResumeLayout(false);
            this.pMain.PerformLayout();
            this.tpSettings.ResumeLayout(false);
            this.pSettings.ResumeLayout(false);
            this.gbExport.ResumeLayout(false);
            this.gbExport.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
