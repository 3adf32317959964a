/*
 * Shows a dialog that loads a JSON report template from disk, builds one input row per filter of
 * the chosen query variant, and turns the entered values into the SQL text that is run. The
 * constructor deserializes the template and calls BuildFilters, which puts controls into tlpMain
 * and records each filter in dtVariables through bsVariables (control name, filter position in the
 * variant, and IDs picked in dictionary dialogs). BuildQuery later reads those rows in Index
 * order, finds each control by name and replaces @Name placeholders in the variant SQL.
 * ExecuteReport runs that SQL into dsReport, adds a summary table of entered values and closes the
 * form with OK. Picking another variant from the menu calls BuildFilters again, which discards all
 * entered values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.SpecialMethods;
using LormeVan.UI;

using LormeVan.Resources;
using LormeVan.TeltaRex.FrontOffice;
using ReplaseString = LormeVan.UI.Reports.MethodsReports;
using MethodsReports = LormeVan.UI.Reports.MethodsReports;
using System.Threading;

namespace LormeVan
{
    public partial class FReportFilters : Form
    {
        #region Глобальные переменные

        /// <summary>
        /// After a successful run this holds the query result filled by
        /// MethodsReports.ExecuteReport, plus the ReportFilter table of entered filter values
        /// appended by ExecuteReport.
        /// </summary>
        public DataSet dsReport;
        /// <summary>
        /// Deserialized report description. Its Template list has one entry per query variant, and
        /// every index kept on this form (CurrentIndex, CurrentTypeReport, menu item Tags) points
        /// into that list.
        /// </summary>
        public TemplateReport templateReport;
        /// <summary>
        /// Variant last laid out by BuildFilters. ExecuteReport reads IsFastReports from it, while
        /// BuildQuery takes its own local copy through CurrentIndex; the two agree because every
        /// BuildFilters call uses the same index as CurrentIndex.
        /// </summary>
        public Template template;
        /// <summary>
        /// Set only by the F8 handler, after the administrator check and right before DialogResult
        /// becomes OK, so an OK result can mean either a finished report or a request for the
        /// designer.
        /// </summary>
        public bool isReportDesigner;

        #region Объекты выбора фильтров

        /// <summary>
        /// Each Create* method overwrites the matching field with the newest control it builds, so
        /// after BuildFilters these point only at the last control of each kind. Values are read
        /// later by looking controls up by name in tlpMain, not through these fields.
        /// </summary>
        private System.Windows.Forms.Button btn;
        private System.Windows.Forms.Label lblFilterName;
        private System.Windows.Forms.NumericUpDown nudFilterValue;
        private System.Windows.Forms.DateTimePicker dtpFilterValue;
        private System.Windows.Forms.TextBox tbFilterValue;
        private System.Windows.Forms.ComboBox cbFilterValue;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.CheckBox chbFilterName;

        #endregion

        #region Переменные для заполнения меню фильтров

        /// <summary>
        /// Recreated by every BuildQuery call as a one-row table named ReportFilter with one column
        /// per filter caption, holding the trimmed text of each value; ExecuteReport adds it to
        /// dsReport.
        /// </summary>
        private DataTable dtFilters;
        /// <summary>
        /// One row per registered filter control. Name is the control name (or btn plus the filter
        /// name for picker buttons), Index is the filter's position in the current variant's
        /// Filters list, and Value holds IDs chosen through the dictionary dialogs.
        /// </summary>
        private DataTable dtVariables = new DataTable();
        /// <summary>
        /// Every insert, lookup and edit of dtVariables goes through this view. Its sort starts as
        /// Name and BuildQuery switches it to Index so filters are applied in template order.
        /// </summary>
        private BindingSource bsVariables = new BindingSource();
        /// <summary>
        /// Selects the FrontReports folder instead of Reports, and gives larger fonts, a wider form
        /// and taller rows.
        /// </summary>
        private bool isFrontReport;
        /// <summary>
        /// Filled by BuildQuery with the visible text of the picker textbox for filters whose Type
        /// is 400 or 402; for other filters it keeps whatever value it had before.
        /// </summary>
        public string objName = string.Empty;
        #endregion

        #region Переменные для множественного вывода

        /// <summary>
        /// Variant index passed to the constructor, where -1 means none. The Load handler copies it
        /// into CurrentTypeReport so that variant is selected before the form is shown.
        /// </summary>
        private int tmpCurrentTypeReport;
        #endregion

        #endregion

        #region Методы и свойства

        /// <summary>
        /// Путь к файлу
        /// </summary>
        private string ReportFile
        {
            // Bare file name, resolved under Reports or FrontReports in the application folder by
            // the constructor and by the Ctrl+O shortcut.
            get;
            set;
        }

        /// <summary>
        /// Текущий индекс выбранного шаблона
        /// </summary>
        private int CurrentIndex
        {
            // Index into templateReport.Template that BuildQuery and OpenForm read. It starts at
            // 0, which matches the variant the constructor builds, and changes only when a variant
            // is picked from the menu or restored in Load.
            get;
            set;
        }

        /// <summary>
        /// Итоговые поля
        /// </summary>
        public String[] TotalColumn
        {
            get;
            set;
        }

        /// <summary>
        /// Скрытые колонки
        /// </summary>
        public String[] HideColumn
        {
            get;
            set;
        }

        /// <summary>
        /// Итоговый запрос на выполнение
        /// </summary>
        public string FinalQuery
        {
            // SQL text produced by the last BuildQuery call made through F9 or ExecuteReport; an
            // empty string means the build stopped on a missing required value.
            get;
            set;
        }

        /// <summary>
        /// Отчёт формируется с помощью FastReports
        /// </summary>
        public bool IsFastReports
        {
            get;
            set;
        }

        /// <summary>
        /// Отчет является графиком
        /// </summary>
        public bool IsDiagram
        {
            get;
            set;
        }

        /// <summary>
        /// Настройки графика
        /// </summary>
        public Diagram Diagram
        {
            // Filled once in the constructor from the first variant's TemplateDiagram.
            get;
            set;
        }

        /// <summary>
        /// Отчёт не имеет сортировки
        /// </summary>
        public bool IsNoSortReports
        {
            get;
            set;
        }

        /// <summary>
        /// Отчет не имеет фильтров
        /// </summary>
        public bool IsNoFilters { get; set; }

        /// <summary>
        /// Имя отчета для FastReports
        /// </summary>
        public String FastReportsName
        {
            get;
            set;
        }

        /// <summary>
        /// отчет вызван из конструктора
        /// </summary>
        public bool IsDesigner
        {
            get;
            set;
        }

        /// <summary>
        /// Position of the checked variant menu item. tsbAbout_Click uses it to choose which
        /// variant description to show; it is set from the same menu item Tag as CurrentIndex.
        /// </summary>
        private int CurrentTypeReport
        {
            get;
            set;
        }

        /// <summary>
        /// WinForms reads CreateParams when it creates the native window, so the extra
        /// extended-style bit added here applies to the form's window from its creation onward.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        #endregion

        /// <summary>
        /// Everything that can fail while reading the template runs here before the form is shown:
        /// a missing file, malformed JSON or an empty Template list throws out of the constructor.
        /// The defaults mean a desktop report with no preselected variant.
        /// </summary>
        public FReportFilters(string ReportFile, bool isFrontReport = false, int tmpCurrentTypeReport = -1)
        {
            this.ReportFile = ReportFile;
            this.tmpCurrentTypeReport = tmpCurrentTypeReport;
            this.isFrontReport = isFrontReport;
            // InitializeComponent has to run first, because the lines below change tlpMain and
            // tsMain and BuildFilters adds controls to tlpMain.
            InitializeComponent();
            // With KeyPreview the form's OnKeyDown gets Escape, F8, F9 and the Ctrl shortcuts even
            // while a filter control has focus.
            this.KeyPreview = true;
            // Path.Combine keeps ReportFile unchanged if it is an absolute path; a bare name such
            // as Sales.json ends up under the Reports folder of the application directory.
            string ReportFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "Reports\\", ReportFile);

            #region Настройка формы выбора отчетов
            // Front reports get a 475-pixel-wide form, larger fonts, and a path that replaces the
            // one computed above.
            if (isFrontReport)
            {
                this.Width = 475;
                tlpMain.Font = new Font("Verdana", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                tsMain.Font = new Font("Segoe UI", 16F);
                ReportFilePath = AppDomain.CurrentDomain.BaseDirectory + "FrontReports\\" + ReportFile;
            }
            #endregion

            #region Инициализация переменных и переопределение параметров вывода отчета
            // Index is typed Int32 so BuildQuery can cast row["Index"] straight to int; rows left
            // without an Index (picker buttons and CheckBoxes made with Index -1) hold DBNull,
            // which BuildQuery skips.
            dtVariables.Columns.Add("Name");
            dtVariables.Columns.Add("Index", typeof(Int32));
            dtVariables.Columns.Add("Value");
            // All rows are added through bsVariables, so they become visible both here and in
            // dtVariables.
            bsVariables.DataSource = dtVariables;
            bsVariables.Sort = "Name";

            #endregion

            #region Инициализация двумерного массива запросов, параметра, имени объекта и создание филтров для первого запроса

            // The whole file is read and deserialized at once; any IO or JSON error propagates to
            // the code that creates the form.
            string templateJson = File.ReadAllText(ReportFilePath);
            templateReport = Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateReport>(templateJson);

            this.Text = "Отчёт: " + templateReport.Name;
            // Template[0] means the template must contain at least one variant, or this line
            // throws.
            tsslReportName.Text = "Вид: " + templateReport.Template[0].QueryName;
            Diagram = templateReport.Template[0].TemplateDiagram;
            #region Проверяем данные в базе
            // Global data is set up the first time any form of this kind is opened. BuildFilters
            // comes after this block because COMBOQUERY filters read
            // CurrentSettings_v2.ConnectionString while their controls are built.
            if (CurrentSettings_v2.dsGlobalData == null)
            {
                CurrentSettings_v2.dsGlobalData = new dsGlobalData();

                AppSettings.IsConfigExists();
                AppSettings.GetConnectionString_v2();
                Configuration_v2.GetAll();
            }
            #endregion
            // The default queryIndex 0 builds the first variant, which matches the starting
            // CurrentIndex of 0.
            BuildFilters();
            #endregion

            #region Для подсчетов
            // The variant menu appears only when there are two or more variants. Each item's Tag
            // is its list position, which the menu handler and Load later use as CurrentIndex and
            // CurrentTypeReport. Items are added in list order, so Tag normally equals the item's
            // own menu position.
            if (templateReport.Template.Count > 1)
            {
                tsmiTypeReport.Visible = true;
                foreach (Template item in templateReport.Template.ToArray())
                {
                    ToolStripMenuItem itm = new ToolStripMenuItem();
                    itm.Text = item.QueryName;
                    itm.Tag = templateReport.Template.IndexOf(item);
                    tsmiTypeReport.DropDownItems.Add(itm);
                }

                (tsmiTypeReport.DropDownItems[0] as ToolStripMenuItem).Checked = true;

            }
            #endregion
        }

        #region Создание элементов формы

        /// <summary>
        /// СОЗДАЕТ КНОПКУ
        /// </summary>
        private void CreateButton(TemplateFilters filter, Int32 row)
        {
            // Puts a "..." button in column 2 beside the picker textbox. Its Tag carries the
            // filter name, which OpenForm uses to find the textbox's variable row and the textbox
            // itself.
            btn = new Button();
            btn.BackColor = System.Drawing.Color.Gray;
            btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;

            btn.Margin = new System.Windows.Forms.Padding(0);
            btn.Dock = System.Windows.Forms.DockStyle.Fill;
            btn.AutoSize = false;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ
            btn.Name = string.Format("btn{0}", filter.Name);
            // ПРИСВОИМ ПАРАМЕТР ФИЛЬТРА ТЕГ ЭЛЕМЕНТА ФОРМЫ
            btn.Tag = filter.Name.ToString();

            btn.Text = "...";
            btn.Click += new System.EventHandler(btn_Click);

            this.tlpMain.Controls.Add(btn, 2, row);

            // This row has a Name of btn plus the filter name and no Index, so BuildQuery skips
            // it. OpenForm does not look it up either, because it searches by the bare filter name
            // from Tag.
            bsVariables.AddNew();
            ((DataRowView)bsVariables.Current)["Name"] = string.Format("btn{0}", filter.Name);
            bsVariables.EndEdit();

            // A user tied to an object (ObjectID not 0) cannot change the Object filter: the
            // button is disabled and shows a lock icon, while CreateTextBox fills in and locks the
            // value.
            if (CurrentSettings_v2.ActiveUser.ObjectID != 0 && filter.Name == "Object")
            {
                btn.Enabled = false;
                btn.Text = string.Empty;
                btn.Image = GlobalResources.Lock_White16;
            }
        }

        /// <summary>
        /// СОЗДАЕТ ТЕКСТОВУЮ ПОДПИСЬ
        /// </summary>
        private void CreateLabel(TemplateFilters filter, Int32 row, string Text = "")
        {
            // Blank Text falls back to the caption. CHECK filters pass filter.Value, so their
            // label shows that text while the checkbox beside it shows the caption.
            Text = string.IsNullOrWhiteSpace(Text) ? filter.Caption : Text;
            lblFilterName = new System.Windows.Forms.Label();
            lblFilterName.BackColor = System.Drawing.Color.WhiteSmoke;
            lblFilterName.Margin = new System.Windows.Forms.Padding(0);
            lblFilterName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFilterName.AutoSize = false;
            lblFilterName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            lblFilterName.Name = string.Format("lbl{0}", filter.Name);
            lblFilterName.Text = Text;

            this.tlpMain.Controls.Add(lblFilterName, 0, row);
        }

        /// <summary>
        /// СОЗДАЕТ ФИЛЬТР ТИПА - ЧЕКБОКС
        /// </summary>
        private void CreateCheckBox(TemplateFilters filter, Int32 row, int column = 0, int Index = -1)
        {
            // Serves two purposes. With the default Index -1 it is the include box in column 0 for
            // filters that have a Select expression, and only its checked state matters, read by
            // name chb plus the filter name. With an Index it is the value control of a CHECK
            // filter in column 1 and also gets a variable row.
            this.chbFilterName = new System.Windows.Forms.CheckBox();
            this.chbFilterName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.chbFilterName.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbFilterName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbFilterName.AutoSize = false;
            this.chbFilterName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ
            this.chbFilterName.Name = string.Format("chb{0}", filter.Name);

            this.chbFilterName.Text = filter.Caption;
            this.tlpMain.Controls.Add(chbFilterName, column, row);

            // Include boxes get no variable row; BuildQuery reaches them only through the chb
            // prefix on the filter they belong to.
            if (Index == -1) { return; }
            bsVariables.AddNew();
            ((DataRowView)bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }

        /// <summary>
        /// СОЗДАЕТ ФИЛЬТР ТИПА - ТЕКСТОВОЕ ПОЛЕ
        /// </summary>
        private void CreateTextBox(TemplateFilters filter, Int32 row, Int32 Index)
        {
            // The textbox is named exactly filter.Name, which is the key BuildQuery, OpenForm and
            // TsbClearFilters_Click use to find it. Picker filters reuse it too: the text shows
            // names, while the row's Value holds the IDs that are actually substituted.
            tbFilterValue = new System.Windows.Forms.TextBox();
            this.tbFilterValue.Dock = DockStyle.Fill;
            this.tbFilterValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ

            tbFilterValue.Name = filter.Name;
            this.tlpMain.Controls.Add(tbFilterValue, 1, row);

            // The row stays current until EndEdit below, so the Object prefill can write its Value
            // into the same new row.
            this.bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;

            // For a user bound to an object the Object filter is filled with the object's display
            // name and disabled, and the object ID goes into Value. Picker-type Object filters
            // then substitute that ID in BuildQuery, because their text is not blank.
            if (CurrentSettings_v2.ActiveUser.ObjectID != 0 && filter.Name == "Object")
            {
                tbFilterValue.Text = CurrentSettings_v2.ActiveUser.Object.DisplayName;
                ((DataRowView)this.bsVariables.Current)["Value"] = CurrentSettings_v2.ActiveUser.ObjectID;
                tbFilterValue.Enabled = false;
            }

            this.bsVariables.EndEdit();
        }

        /// <summary>
        /// СОЗДАЕТ ФИЛЬТР ТИПА - ТЕКСТОВОЕ ПОЛЕ
        /// </summary>
        private void CreateTextBoxNumeric(TemplateFilters filter, Int32 row, Int32 Index)
        {
            // Same layout as CreateTextBox, but the KeyPress handler limits typing to digits,
            // control keys and one decimal separator, and there is no Object prefill.
            tbFilterValue = new System.Windows.Forms.TextBox();
            this.tbFilterValue.Dock = DockStyle.Fill;
            this.tbFilterValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ
            tbFilterValue.Name = filter.Name;
            tbFilterValue.KeyPress += TbFilterValue_KeyPress;
            this.tlpMain.Controls.Add(tbFilterValue, 1, row);

            this.bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            this.bsVariables.EndEdit();
        }

        /// <summary>
        /// СОЗДАЕТ ФИЛЬТР ТИПА - ЧИСЛОВОЕ ПОЛЕ
        /// </summary>
        private void CreateNumeric(TemplateFilters filter, Int32 row, Int32 Index)
        {
            // Range is -1,000,000 to 1,000,000, starting at 0. BuildQuery submits
            // Value.ToString(), so an untouched box still sends "0" and is never treated as empty
            // by the required-field check.
            nudFilterValue = new System.Windows.Forms.NumericUpDown();
            this.nudFilterValue.Dock = DockStyle.Fill;
            this.nudFilterValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudFilterValue.Minimum = -1000000;
            this.nudFilterValue.Maximum = 1000000;
            this.nudFilterValue.Value = 0;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ
            nudFilterValue.Name = filter.Name;
            this.tlpMain.Controls.Add(nudFilterValue, 1, row);

            this.bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            this.bsVariables.EndEdit();
        }

        /// <summary>
        /// СОЗДАЕТ ФИЛЬТР ТИПА - ДАТА
        /// </summary>
        private void CreateDateBox(TemplateFilters filter, Int32 row, Int32 Index)
        {
            // ShowCheckBox lets the user leave the date unset; an unchecked picker gives an empty
            // value in BuildQuery, which drops the filter or, if it is required, stops the build.
            // SIMPLEDATE and SIMPLEDATEMAX share this control and differ only in the time
            // BuildQuery appends.
            dtpFilterValue = new System.Windows.Forms.DateTimePicker();
            this.dtpFilterValue.Dock = DockStyle.Fill;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ
            dtpFilterValue.Name = filter.Name;
            dtpFilterValue.ShowCheckBox = true;
            this.tlpMain.Controls.Add(dtpFilterValue, 1, row);

            bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }

        /// <summary>
        /// СОЗДАЕТ ФИЛЬТР ТИПА - ВРЕМЯ
        /// </summary>
        private void CreateTimeBox(TemplateFilters filter, Int32 row, Int32 Index)
        {
            // Time-only spinner with no checkbox, so a value is always submitted. SIMPLETIME and
            // SIMPLETIMEMAX both read it as HH:mm:ss.
            dtpFilterValue = new System.Windows.Forms.DateTimePicker();
            this.dtpFilterValue.Dock = DockStyle.Fill;
            this.dtpFilterValue.Format = DateTimePickerFormat.Time;
            this.dtpFilterValue.ShowUpDown = true;

            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ
            dtpFilterValue.Name = filter.Name;
            this.tlpMain.Controls.Add(dtpFilterValue, 1, row);

            this.bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            this.bsVariables.EndEdit();
        }

        /// <summary>
        /// СОЗДАЕТ ФИЛЬТР ТИПА - СПИСОК
        /// </summary>
        private void CreateComboBoxType(TemplateFilters filter, Int32 row, Int32 Index)
        {
            // Lists the filter's own ComboFilter entries, showing Name and submitting Value. Owner
            // drawing lets CbFilterValue_DrawItem show the full text of the highlighted entry in a
            // tooltip.
            cbFilterValue = new System.Windows.Forms.ComboBox();
            cbFilterValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFilterValue.Dock = DockStyle.Fill;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ

            cbFilterValue.Name = filter.Name;
            cbFilterValue.DisplayMember = "Name";
            cbFilterValue.ValueMember = "Value";
            cbFilterValue.DataSource = filter.ComboFilter;
            cbFilterValue.DrawMode = DrawMode.OwnerDrawFixed;
            cbFilterValue.DrawMode = DrawMode.OwnerDrawFixed;
            cbFilterValue.DrawItem += CbFilterValue_DrawItem;
            cbFilterValue.DropDownClosed += CbFilterValue_DropDownClosed;
            this.tlpMain.Controls.Add(cbFilterValue, 1, row);

            this.bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            this.bsVariables.EndEdit();
        }

        /// <summary>
        /// СОЗДАЕТ ФИЛЬТР ТИПА - СПИСОК
        /// </summary>
        private void CreateComboBoxTypeData(TemplateFilters filter, Int32 row, Int32 Index)
        {
            // Data-bound list for the three built-in sources, submitting ID. Each source is
            // wrapped in a local BindingSource, which lets COMBOOPERATION apply a row filter.
            cbFilterValue = new System.Windows.Forms.ComboBox();
            cbFilterValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFilterValue.Dock = DockStyle.Fill;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ
            cbFilterValue.Name = filter.Name;
            cbFilterValue.DisplayMember = "Name";
            cbFilterValue.ValueMember = "ID";

            BindingSource bs = new BindingSource();
            switch (filter.Type)
            {
                case (int)EFilterType.COMBOGROUP:
                    // Only price groups whose Status is not 0 are offered.
                    bs.DataSource = TeltaRexData.PriceGroups.Where(p => p.Status != 0).ToList();
                    break;
                case (int)EFilterType.COMBOOPERATION:
                    bs.DataSource = Operations.TypeOperation;
                    // A fixed set of operation IDs is left out of the list.
                    bs.Filter = "ID <> -1 AND ID <> 101 AND ID <> 4 AND ID <> 77 AND ID <> 88";
                    break;
                case (int)EFilterType.COMBOPAYMENT:
                    // Payment types are reloaded each time this control is built and copied into a
                    // new list. The synthetic "Все" entry with ID 0 goes first, and BuildQuery
                    // turns ID 0 into an empty value, so choosing it applies no payment filter.
                    PaymentsTypes.GetAll(true);
                    var source = new List<PaymentsTypes>();
                    source.AddRange(PaymentsTypes.AllTypes);
                    PaymentsTypes all = new PaymentsTypes()
                    {
                        ID = 0,
                        Name = "Все"
                    };
                    source.Insert(0, all);
                    bs.DataSource = source;
                    break;
            }

            // A type outside the three cases leaves DataSource null: the method returns without
            // placing the control or adding a variable row, so BuildQuery never sees that filter.
            if (bs.DataSource == null) { return; }

            cbFilterValue.DataSource = bs;
            cbFilterValue.DrawMode = DrawMode.OwnerDrawFixed;
            cbFilterValue.DrawMode = DrawMode.OwnerDrawFixed;
            cbFilterValue.DrawItem += CbFilterValue_DrawItem;
            cbFilterValue.DropDownClosed += CbFilterValue_DropDownClosed;
            this.tlpMain.Controls.Add(cbFilterValue, 1, row);

            this.bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            this.bsVariables.EndEdit();
        }

        /// <summary>
        /// Hides the tooltip DrawItem showed for the highlighted entry once the list closes, so it
        /// does not linger over the form.
        /// </summary>
        private void CbFilterValue_DropDownClosed(object sender, EventArgs e)
        {
            ttComboText.Hide(sender as ComboBox);
        }

        private void CbFilterValue_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no entry to draw, for example when the list is empty, so
            // nothing is painted.
            if (e.Index == -1)
                return;
            string txt = (sender as ComboBox).GetItemText((sender as ComboBox).Items[e.Index]);
            e.DrawBackground(); // Redraw the background of item.
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(txt, e.Font, brush, e.Bounds);
            }
            // While an entry is highlighted its full text is shown in a tooltip at the entry's
            // bottom-right corner, which helps with names wider than the box.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // To display the tooltip when the item is having focus
                ttComboText.Show(txt, (ComboBox)sender,
                e.Bounds.Right, e.Bounds.Bottom);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// СОЗДАЕТ ФИЛЬТР ТИПА - ВЫПАДАЮЩИЙ СПИСОК
        /// </summary>
        private void CreateComboBoxTypeQuery(TemplateFilters filter, Int32 row, Int32 Index)
        {
            // Fills the list by running filter.Query against the database. BuildQuery submits the
            // displayed Text of this list, not its SelectedValue.
            cbFilterValue = new System.Windows.Forms.ComboBox();
            cbFilterValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFilterValue.Dock = DockStyle.Fill;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ

            cbFilterValue.Name = filter.Name;
            cbFilterValue.DisplayMember = "Name";
            cbFilterValue.ValueMember = "Value";

            // A filter without a query logs an error and returns before adding the control or a
            // variable row, so the form opens without it and BuildQuery ignores it.
            if (filter.Query == null)
            {
                AppLogs.MessageLog("Обнаружен недействительный фильтр. Формирование отчёта невозможно.", ELogStatus.Error);
                return;
            }

            // ComboBoxSource returns null when the query raises SqlException, which leaves this
            // list with no entries.
            cbFilterValue.DataSource = ComboBoxSource(filter.Query);

            this.tlpMain.Controls.Add(cbFilterValue, 1, row);

            this.bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            this.bsVariables.EndEdit();
        }

        private void CreateTextBoxNumericEquality(TemplateFilters filter, Int32 row, Int32 Index)
        {
            // Builds a panel in column 1 that holds an operator list (cb plus the filter name) and
            // a numeric textbox (the filter name). BuildQuery reaches both through the panel,
            // named panel plus the filter name, because they are not direct children of tlpMain.
            panel = new System.Windows.Forms.Panel();
            this.panel.Padding = new System.Windows.Forms.Padding(0);
            this.panel.Height = 21;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.panel.Name = string.Format("panel{0}", filter.Name);
            this.tlpMain.Controls.Add(panel, 1, row);

            DataTable sotreTable = new DataTable();
            sotreTable.Columns.Add("Sign");
            sotreTable.Columns.Add("Name");

            // The Sign column is what gets submitted: choosing "Больше" and typing 15 gives the
            // value "> 15", which then replaces @Name inside the filter's SQL fragment.
            sotreTable.Rows.Add("<", "Меньше");
            sotreTable.Rows.Add(">", "Больше");
            sotreTable.Rows.Add("=", "Равно");
            sotreTable.Rows.Add("<>", "Не равно");

            this.cbFilterValue = new ComboBox();
            this.cbFilterValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFilterValue.Width = 75;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ
            this.cbFilterValue.Name = string.Format("cb{0}", filter.Name);
            this.cbFilterValue.DisplayMember = "Name";
            this.cbFilterValue.ValueMember = "Sign";
            this.cbFilterValue.DataSource = sotreTable;

            this.panel.Controls.Add(cbFilterValue);

            this.tbFilterValue = new System.Windows.Forms.TextBox();
            this.tbFilterValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // СФОРМИРУЕМ НАЗВАНИЕ ЭЛЕМЕНТА ФОРМЫ

            tbFilterValue.Name = filter.Name;
            this.tbFilterValue.KeyPress += this.TbFilterValue_KeyPress;
            // The textbox sits on the same line, 3 pixels to the right of the 75-pixel operator
            // list.
            this.tbFilterValue.Location = new System.Drawing.Point(cbFilterValue.Location.X + cbFilterValue.Width + 3, cbFilterValue.Location.Y);
            // The width comes from the second column style of tlpMain minus 7.
            this.tbFilterValue.Width = Convert.ToInt32(tlpMain.ColumnStyles[1].Width) - 7;

            this.panel.Controls.Add(tbFilterValue);

            this.tlpMain.Controls.Add(panel, 1, row);

            this.bsVariables.AddNew();
            ((DataRowView)this.bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)this.bsVariables.Current)["Index"] = Index;
            this.bsVariables.EndEdit();
        }
        #endregion

        #region Построение отчета

        // МЕТОД ПОСТРОЕНИЯ ЭЛЕМЕНТОВ ФОРМЫ КОТОРЫЕ ХАРАКТЕРИЗУЮТ ФИЛЬТРЫ
        private void BuildFilters(int queryIndex = 0)
        {
            // rowCount is the next free table row. It goes up only when a filter's type is handled
            // in the switch below, so it can be lower than the number of filters.
            int rowCount = 0;

            // Variable rows and controls are cleared together, which keeps every dtVariables row
            // matched to a control that exists.
            dtVariables.Rows.Clear();
            tlpMain.Controls.Clear();
            tlpMain.RowCount = 1;

            // Sets the form-level template, FastReportsName and IsNoFilters from the chosen
            // variant. CurrentIndex is not changed here, so callers set it before calling.
            template = templateReport.Template[queryIndex];
            var filters = templateReport.Template[queryIndex].Filters;
            FastReportsName = templateReport.Template[queryIndex].FastReportsName;
            IsNoFilters = templateReport.Template[queryIndex].NoFilters;
            #region Устанавливаем высоту формы
            // Height grows with the filter count. For example, three filters give 28*3+87+3+4 =
            // 178 pixels on the desktop and 45*3+87+3+4 = 229 for front reports.
            if (isFrontReport)
                this.Height = 45 * (filters.Count) + 87 + (filters.Count) + 4;
            else
                this.Height = 28 * (filters.Count) + 87 + (filters.Count) + 4;
            #endregion

            foreach (TemplateFilters filter in filters)
            {
                #region Проверяем есть ли SELECT в атрибуте для вывода фильтра на форму (SELECT = ImportType)

                // Filters without a Select expression get a caption label in column 0. Filters
                // with one get an include checkbox there instead, except CHECK filters, which
                // build their own label and checkbox in the switch.
                if (string.IsNullOrWhiteSpace(filter.Select))
                    CreateLabel(filter, rowCount);
                else if (filter.Type != (int)EFilterType.CHECK)
                    CreateCheckBox(filter, rowCount);

                #endregion

                // Each case passes filters.IndexOf(filter), the filter's position in the list,
                // which BuildQuery uses to look the filter up again. Types not listed create
                // nothing in column 1 and do not advance rowCount, so the next filter is placed in
                // the same row.
                switch ((EFilterType)filter.Type)
                {
                    case EFilterType.SIMPLEVALUE:
                        CreateTextBox(filter, rowCount, filters.IndexOf(filter));
                        rowCount++;
                        break;

                    case EFilterType.SIMPLEVALUENUMERIC:
                        CreateTextBoxNumeric(filter, rowCount, filters.IndexOf(filter));
                        rowCount++;
                        break;

                    case EFilterType.SIMPLEVALUENUMERICEQUALITY:
                        CreateTextBoxNumericEquality(filter, rowCount, filters.IndexOf(filter));
                        rowCount++;
                        break;

                    case EFilterType.SIMPLENUMERIC:
                        CreateNumeric(filter, rowCount, filters.IndexOf(filter));
                        rowCount++;
                        break;

                    case EFilterType.SIMPLEDATE:
                    case EFilterType.SIMPLEDATEMAX:
                        CreateDateBox(filter, rowCount, filters.IndexOf(filter));
                        rowCount++;
                        break;

                    case EFilterType.SIMPLETIME:
                    case EFilterType.SIMPLETIMEMAX:
                        CreateTimeBox(filter, rowCount, filters.IndexOf(filter));
                        rowCount++;
                        break;

                    case EFilterType.SIMPLECOMBO:
                        CreateComboBoxType(filter, rowCount, filters.IndexOf(filter));
                        rowCount++;
                        break;

                    case EFilterType.COMBOQUERY:
                        CreateComboBoxTypeQuery(filter, rowCount, filters.IndexOf(filter));
                        rowCount++;
                        break;

                    // CHECK puts filter.Value in the label and the checkbox, named chb plus the
                    // filter name, in column 1. BuildQuery has no value case for CHECK, so its
                    // value is always empty; the box works through the branch that inserts or
                    // removes Select and GroupBy, and @Name itself is removed.
                    case EFilterType.CHECK:
                        CreateLabel(filter, rowCount, filter.Value);
                        CreateCheckBox(filter, rowCount, 1, filters.IndexOf(filter));
                        rowCount++;
                        break;

                    // Picker filters get a textbox and a "..." button. In OpenForm the VIEW types
                    // store comma-separated IDs of several selections, while the EDIT types store
                    // a single record ID.
                    case EFilterType.PARTNERVIEW:
                    case EFilterType.PARTNEREDIT:
                    case EFilterType.GOODVIEW:
                    case EFilterType.GOODEDIT:
                    case EFilterType.USERVIEW:
                    case EFilterType.USEREDIT:
                    case EFilterType.OBJECTVIEW:
                    case EFilterType.OBJECTEDIT:
                    case EFilterType.ORGANIZATIONVIEW:
                    case EFilterType.ORGANIZATIONEDIT:
                    case EFilterType.TABLEVIEW:
                    case EFilterType.TABLEEDIT:
                        CreateTextBox(filter, rowCount, filters.IndexOf(filter));
                        CreateButton(filter, rowCount);
                        rowCount++;
                        break;

                    // Group filters use the same layout, but their button opens a group dialog
                    // that returns the group IDs and names.
                    case EFilterType.PARTNERGROUPEDIT:
                    case EFilterType.GOODGROUPEDIT:
                    case EFilterType.USERGROUPEDIT:
                    case EFilterType.OBJECTGROUPEDIT:
                    case EFilterType.ORGANIZATIONGROUPEDIT:
                    case EFilterType.TABLEGROUPEDIT:

                        CreateTextBox(filter, rowCount, filters.IndexOf(filter));
                        CreateButton(filter, rowCount);
                        rowCount++;
                        break;

                    case EFilterType.COMBOGROUP:
                    case EFilterType.COMBOOPERATION:
                    case EFilterType.COMBOPAYMENT:
                        CreateComboBoxTypeData(filter, rowCount, filters.IndexOf(filter));
                        rowCount++;
                        break;
                }
                // Only the first row style is resized, to 40 pixels for front reports and 30
                // otherwise, and this is repeated on every pass.
                this.tlpMain.RowStyles[0].Height = isFrontReport ? 40 : 30;
            }

            // The table gets one row beyond those used by filters.
            this.tlpMain.RowCount = rowCount + 1;
        }

        /// <summary>
        /// РАСШИРЕННОЕ РЕДАКТИРОВАНИЕ ЗАПРОСА
        /// </summary>
        private string BuildQuery()
        {
            // The variant is read through CurrentIndex, which matches the variant whose controls
            // are on the form.
            Template template = templateReport.Template[CurrentIndex];

            // tmp starts as the variant SQL, and each filter in turn replaces its own placeholders
            // in it.
            string tmp = template.SQL;

            dtFilters = new DataTable("ReportFilter");
            // Sorting by Index makes the loop follow the template's filter order. Rows without an
            // Index, such as picker buttons, are skipped below.
            bsVariables.Sort = "Index";

            foreach (DataRowView row in bsVariables)
            {
                string value = string.Empty;

                if (string.IsNullOrEmpty(row["Index"].ToString()))
                    continue;

                // Index is the filter's position in template.Filters, stored when its control was
                // created.
                TemplateFilters filter = template.Filters[(int)row["Index"]];

                string NameControl = filter.Name;
                // For a filter named Qty this gives @Qty. The _S and _GB variants, @Qty_S and
                // @Qty_GB, are handled before the plain placeholder.
                string DECLARENAME = string.Format("@{0}", filter.Name);
                // sqlText is the filter's own SQL fragment. @Name inside it is replaced by the
                // value, and the resulting fragment then replaces @Name in the main query: a
                // fragment "AND Qty @Qty" with the value "> 15" becomes "AND Qty > 15".
                string sqlText = filter.Value;
                bool IsRequiredField = filter.IsRequiredField;
                // One summary column per filter caption. Captions must be unique within a variant,
                // since DataTable refuses a second column with the same name.
                dtFilters.Columns.Add(filter.Caption);
                // The summary table holds a single row, created on the first filter.
                if (dtFilters.Rows.Count == 0)
                    dtFilters.Rows.Add();

                #region формирование значений для ищемого объекта

                switch ((EFilterType)filter.Type)
                {
                    case EFilterType.SIMPLECOMBO:
                    case EFilterType.COMBOGROUP:
                        // SelectedValue is the ValueMember of the list: Value for SIMPLECOMBO and
                        // ID for COMBOGROUP.
                        value = (tlpMain.Controls[NameControl] as ComboBox).SelectedValue.ToString();
                        break;

                    case EFilterType.COMBOOPERATION:
                    case EFilterType.COMBOPAYMENT:
                        int v;
                        // TryParse leaves v at 0 on failure, so a non-numeric value or ID 0 (such
                        // as the "Все" payment entry) gives an empty value and the filter is
                        // dropped.
                        int.TryParse((tlpMain.Controls[NameControl] as ComboBox).SelectedValue.ToString(), out v);
                        value = v == 0 ? string.Empty : (tlpMain.Controls[NameControl] as ComboBox).SelectedValue.ToString();
                        break;

                    case EFilterType.COMBOQUERY:
                        // COMBOQUERY submits the displayed text of the selected row.
                        value = (tlpMain.Controls[NameControl] as ComboBox).Text.ToString();
                        break;

                    case EFilterType.SIMPLEVALUE:
                    case EFilterType.SIMPLEVALUENUMERIC:
                        value = (tlpMain.Controls[NameControl] as TextBox).Text;
                        break;

                    case EFilterType.SIMPLEVALUENUMERICEQUALITY:
                        // The operator and the number are read through the panel. A blank number
                        // keeps the value empty, so the operator is ignored; "<>" with 5 gives "<>
                        // 5".
                        value = ((tlpMain.Controls["panel" + NameControl] as Panel).Controls[NameControl] as TextBox).Text;
                        string equalityVal = ((tlpMain.Controls["panel" + NameControl] as Panel).Controls["cb" + NameControl] as ComboBox).SelectedValue.ToString();
                        if (value != string.Empty)
                            value = string.Format("{0} {1}", equalityVal, value);
                        break;

                    case EFilterType.SIMPLENUMERIC:
                        // Decimal.ToString uses the current culture, so the decimal separator
                        // follows the system settings.
                        value = (tlpMain.Controls[NameControl] as NumericUpDown).Value.ToString();
                        break;

                    case EFilterType.SIMPLEDATE:
                        // A checked date is sent as the start of its day with a T separator; an
                        // unchecked picker sends an empty value.
                        value = (tlpMain.Controls[NameControl] as DateTimePicker).Checked ?
                            (tlpMain.Controls[NameControl] as DateTimePicker).Value.ToString("yyyy-MM-ddT00:00:00") : string.Empty;
                        break;

                    case EFilterType.SIMPLEDATEMAX:
                        // The upper-bound variant sends the end of the same day, 23:59:59, so a
                        // range with the same date on both ends covers the whole day.
                        value = (tlpMain.Controls[NameControl] as DateTimePicker).Checked ?
                            (tlpMain.Controls[NameControl] as DateTimePicker).Value.ToString("yyyy-MM-ddT23:59:59") : string.Empty;
                        break;

                    case EFilterType.SIMPLETIME:
                        // Both time types send only hours, minutes and seconds, with no
                        // start-of-period or end-of-period adjustment.
                        value = (tlpMain.Controls[NameControl] as DateTimePicker).Value
                                .ToString("HH:mm:ss");
                        break;

                    case EFilterType.SIMPLETIMEMAX:
                        value = (tlpMain.Controls[NameControl] as DateTimePicker).Value.ToString("HH:mm:ss");
                        break;

                    case EFilterType.PARTNERVIEW:
                    case EFilterType.PARTNERGROUPEDIT:
                    case EFilterType.PARTNEREDIT:
                    case EFilterType.GOODVIEW:
                    case EFilterType.GOODGROUPEDIT:
                    case EFilterType.GOODEDIT:
                    case EFilterType.USERVIEW:
                    case EFilterType.USERGROUPEDIT:
                    case EFilterType.USEREDIT:
                    case EFilterType.OBJECTVIEW:
                    case EFilterType.OBJECTGROUPEDIT:
                    case EFilterType.OBJECTEDIT:
                    case EFilterType.ORGANIZATIONVIEW:
                    case EFilterType.ORGANIZATIONGROUPEDIT:
                    case EFilterType.ORGANIZATIONEDIT:
                    case EFilterType.TABLEVIEW:
                    case EFilterType.TABLEGROUPEDIT:
                    case EFilterType.TABLEEDIT:
                        // A blank textbox drops the filter even if Value still holds IDs.
                        // Otherwise the stored IDs are substituted, not the visible names:
                        // comma-separated for VIEW types, a single ID for EDIT types, and GroupsID
                        // for group types.
                        value = string.IsNullOrWhiteSpace((tlpMain.Controls[NameControl] as TextBox).Text) ?
                                string.Empty : row["Value"].ToString();
                        if (filter.Type == 402 || filter.Type == 400)
                            objName = (tlpMain.Controls[NameControl] as TextBox).Text;
                        break;
                }

                #endregion

                #region Обработка поля - добавить в документ
                // The include checkbox exists only for filters with a Select expression and for
                // CHECK filters. When it is checked, Select goes into @Name_S and, if GroupBy is
                // set, GroupBy goes into @Name_GB; when unchecked, both placeholders are removed.
                if (tlpMain.Controls.ContainsKey("chb" + NameControl))
                {
                    if ((tlpMain.Controls["chb" + NameControl] as CheckBox).Checked == true)
                    {
                        tmp = ReplaseString.ReplaceWholeWord(tmp, DECLARENAME + "_S", filter.Select, RegexOptions.None);
                        if (!string.IsNullOrWhiteSpace(filter.GroupBy))
                            tmp = ReplaseString.ReplaceWholeWord(tmp, DECLARENAME + "_GB", filter.GroupBy, RegexOptions.None);
                    }
                    else
                    {
                        tmp = ReplaseString.ReplaceWholeWord(tmp, DECLARENAME + "_S", string.Empty, RegexOptions.None);
                        tmp = ReplaseString.ReplaceWholeWord(tmp, DECLARENAME + "_GB", string.Empty, RegexOptions.None);
                    }
                }
                #endregion

                #region формирование запроса для выполнения
                // Only spaces are trimmed; tabs and line breaks remain part of the value.
                value = value.Trim(' ');
                if (value == string.Empty)
                {
                    // A missing required value logs the caption and returns an empty string, and
                    // every caller treats that as "stop and keep the form open".
                    if (IsRequiredField)
                    {
                        LormeVan.BusinesLogic.AppLogs.MessageLog(
                            string.Format("Поле {0} является обязательным для заполнения", filter.Caption),
                            ELogStatus.Error);
                        return string.Empty;
                    }
                    // An optional empty filter removes @Name, so its SQL fragment is left out of
                    // the query entirely.
                    tmp = ReplaseString.ReplaceWholeWord(tmp, DECLARENAME, string.Empty, RegexOptions.None);
                    dtFilters.Rows[0][filter.Caption] = value;
                }
                else
                {
                    // Single quotes in the value are doubled before substitution, so it's becomes
                    // it''s inside the SQL text.
                    sqlText = ReplaseString.ReplaceWholeWord(sqlText, DECLARENAME, value.Replace("'", "''"), RegexOptions.None);
                    tmp = ReplaseString.ReplaceWholeWord(tmp, DECLARENAME, sqlText, RegexOptions.None);
                    dtFilters.Rows[0][filter.Caption] = value;
                }
                #endregion
            }
            return tmp;
        }

        private void btn_Click(object sender, EventArgs e)
        {
            // The button's Tag carries the filter name that OpenForm uses.
            OpenForm(sender);
        }

        /// <summary>
        /// Uses the button's Tag (the filter name) to find the textbox's variable row, gets the
        /// filter type through that row's Index, and opens the matching dictionary or group dialog.
        /// When the dialog returns OK it writes the IDs into Value and the names into the textbox;
        /// for any other result nothing changes.
        /// </summary>
        private void OpenForm(object sender)
        {
            int position = -1;
            string Variable = (sender as Button).Tag.ToString();

            var filters = templateReport.Template[CurrentIndex].Filters;
            position = bsVariables.Find("Name", Variable);

            // Only the textbox row has the bare filter name, so no match means the filter has no
            // textbox row.
            if (position == -1)
            {
                AppLogs.MessageLog("Не найдены допустимые действия для выбранного фильтра. Обратитесь пожалуйста к специалисту.", ELogStatus.Error);
                return;
            }
            bsVariables.Position = position;

            // The type comes from the variant at CurrentIndex, the same list the stored Index was
            // taken from.
            EFilterType type = (EFilterType)filters[(int)((DataRowView)bsVariables.Current)["Index"]].Type;
            switch (type)
            {
                #region ОРГАНИЗАЦИИ
                case EFilterType.ORGANIZATIONVIEW:
                    // The organization list is loaded before the dialog opens. The VIEW type
                    // allows several selections: IDs 3 and 7 are stored as "3,7" and their display
                    // names are joined the same way in the textbox.
                    Organization_v3.GetOrganizations();
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        frm.TypeData = (int)ECodeDataType.Organizations;
                        frm.TypeChange = (int)ETypeChange.ComboBox;
                        if (frm.ShowDialog(this) != DialogResult.OK) { return; }

                        // The row is found again after the modal dialog closes; if it is missing,
                        // nothing is written.
                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = string.Join(",", frm.selectedItems.Select(o => o.ID).AsEnumerable());
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = string.Join(",", frm.selectedItems.Select(o => o.DisplayName).AsEnumerable());
                    }
                    break;

                case EFilterType.ORGANIZATIONEDIT:
                    // The EDIT type stores a single RecordID and shows its RecordDisplayName.
                    Organization_v3.GetOrganizations();
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        frm.TypeData = (int)ECodeDataType.Organizations;
                        frm.TypeChange = (int)ETypeChange.ComboBox;
                        if (frm.ShowDialog(this) != DialogResult.OK) { return; }

                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = frm.RecordID.ToString();
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = frm.RecordDisplayName;
                    }
                    break;
                #endregion

                #region ОБЪЕКТЫ
                case EFilterType.OBJECTVIEW:
                    // Same pattern as organizations, with the object list loaded before the
                    // dialog.
                    Object_v3.GetObjects();
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        frm.TypeData = (int)ECodeDataType.Objects;
                        frm.TypeChange = (int)ETypeChange.ComboBox;
                        if (frm.ShowDialog(this) != DialogResult.OK) { return; }

                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = string.Join(",", frm.selectedItems.Select(o => o.ID).AsEnumerable());
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = string.Join(",", frm.selectedItems.Select(o => o.DisplayName).AsEnumerable());
                    }
                    break;

                case EFilterType.OBJECTEDIT:
                    Object_v3.GetObjects();
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        frm.TypeData = (int)ECodeDataType.Objects;
                        frm.TypeChange = (int)ETypeChange.ComboBox;
                        if (frm.ShowDialog(this) != DialogResult.OK) { return; }

                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = frm.RecordID.ToString();
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = frm.RecordDisplayName;
                    }
                    break;
                #endregion

                #region ГРУППЫ ОБЪЕКТОВ
                case EFilterType.OBJECTGROUPEDIT:
                    // Group dialogs are passed the currently stored Value and, on OK, return
                    // GroupsID for Value and GroupsName for the textbox. Unlike the dictionary
                    // cases, no list is loaded beforehand.
                    position = bsVariables.Find("Name", Variable);
                    if (position == -1) { return; }
                    bsVariables.Position = position;

                    using (FDictionaryGroups frm = new FDictionaryGroups(ECodeDataType.Objects, ((DataRowView)bsVariables.Current)["Value"].ToString(), false))
                    {
                        if (frm.ShowDialog() != DialogResult.OK) { return; }

                        ((DataRowView)bsVariables.Current)["Value"] = frm.GroupsID;
                        bsVariables.EndEdit();
                        (tlpMain.Controls[Variable] as TextBox).Text = frm.GroupsName;
                    }
                    break;
                #endregion

                #region ПОЛЬЗОВАТЕЛИ
                case EFilterType.USERVIEW:
                    // Same pattern for users: VIEW joins several IDs, EDIT stores one.
                    User_v3.GetUsers();
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        frm.TypeData = (int)ECodeDataType.Users;
                        frm.TypeChange = (int)ETypeChange.ComboBox;
                        if (frm.ShowDialog(this) != DialogResult.OK) { return; }

                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = string.Join(",", frm.selectedItems.Select(o => o.ID).AsEnumerable());
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = string.Join(",", frm.selectedItems.Select(o => o.DisplayName).AsEnumerable());
                    }
                    break;

                case EFilterType.USEREDIT:
                    User_v3.GetUsers();
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        frm.TypeData = (int)ECodeDataType.Users;
                        frm.TypeChange = (int)ETypeChange.ComboBox;
                        if (frm.ShowDialog(this) != DialogResult.OK) { return; }

                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = frm.RecordID.ToString();
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = frm.RecordDisplayName;
                    }
                    break;
                #endregion

                #region ГРУППЫ ПОЛЬЗОВАТЕЛЕЙ
                case EFilterType.USERGROUPEDIT:
                    position = bsVariables.Find("Name", Variable);
                    if (position == -1) { return; }
                    bsVariables.Position = position;

                    using (FDictionaryGroups frm = new FDictionaryGroups(ECodeDataType.Users, ((DataRowView)bsVariables.Current)["Value"].ToString(), false))
                    {
                        if (frm.ShowDialog() != DialogResult.OK) { return; }

                        ((DataRowView)bsVariables.Current)["Value"] = frm.GroupsID;
                        bsVariables.EndEdit();
                        (tlpMain.Controls[Variable] as TextBox).Text = frm.GroupsName;
                    }
                    break;
                #endregion

                #region ПАРТНЕРЫ
                case EFilterType.PARTNERVIEW:
                    //  ЗАГРУЗИЛИ ПАРТНЕРОВ
                    Partner_v3.GetAll();
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        // ТИП ДАННЫХ
                        frm.TypeData = (int)ECodeDataType.Partners;
                        frm.TypeChange = (int)ETypeChange.ComboBox;
                        if (frm.ShowDialog() != DialogResult.OK) { return; }

                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = string.Join(",", frm.selectedItems.Select(o => o.ID).AsEnumerable());
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = string.Join(",", frm.selectedItems.Select(o => o.DisplayName).AsEnumerable());
                    }
                    break;

                case EFilterType.PARTNEREDIT:
                    //  ЗАГРУЗИЛИ ПАРТНЕРОВ
                    Partner_v3.GetAll();
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        // ТИП ДАННЫХ
                        frm.TypeData = (int)ECodeDataType.Partners;
                        frm.TypeChange = (int)ETypeChange.ComboBox;
                        if (frm.ShowDialog() != DialogResult.OK) { return; }

                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = frm.RecordID.ToString();
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = frm.RecordDisplayName;
                    }
                    break;
                #endregion

                #region ГРУППЫ ПАРТНЕРОВ
                case EFilterType.PARTNERGROUPEDIT:
                    position = bsVariables.Find("Name", Variable);
                    if (position == -1) { return; }
                    bsVariables.Position = position;

                    using (FDictionaryGroups frm = new FDictionaryGroups(ECodeDataType.Partners, ((DataRowView)bsVariables.Current)["Value"].ToString(), false))
                    {
                        if (frm.ShowDialog() != DialogResult.OK) { return; }

                        ((DataRowView)bsVariables.Current)["Value"] = frm.GroupsID;
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = frm.GroupsName;
                    }
                    break;
                #endregion

                #region СТОЛЫ
                case EFilterType.TABLEVIEW:
                    // Tables are loaded before the dialog, and the same VIEW/EDIT split applies.
                    Table.GetTables_v2();
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        frm.TypeData = (int)ECodeDataType.Tables;
                        frm.TypeChange = (int)ETypeChange.ComboBox;

                        if (frm.ShowDialog() != DialogResult.OK) { return; }
                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = string.Join(",", frm.selectedItems.Select(o => o.ID).AsEnumerable());
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = string.Join(",", frm.selectedItems.Select(o => o.DisplayName).AsEnumerable());
                    }
                    break;

                case EFilterType.TABLEEDIT:
                    Table.GetTables_v2();
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        frm.TypeData = (int)ECodeDataType.Tables;
                        frm.TypeChange = (int)ETypeChange.ComboBox;

                        if (frm.ShowDialog() != DialogResult.OK) { return; }
                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = frm.RecordID.ToString();
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = frm.RecordDisplayName;
                    }
                    break;
                #endregion

                #region ГРУППЫ СТОЛОВ
                case EFilterType.TABLEGROUPEDIT:
                    position = bsVariables.Find("Name", Variable);
                    if (position == -1) { return; }
                    bsVariables.Position = position;

                    using (FDictionaryGroups frm = new FDictionaryGroups(ECodeDataType.Tables,
                        ((DataRowView)bsVariables.Current)["Value"].ToString(), false))
                    {
                        if (frm.ShowDialog() != DialogResult.OK) { return; }

                        ((DataRowView)bsVariables.Current)["Value"] = frm.GroupsID;
                        bsVariables.EndEdit();
                        (tlpMain.Controls[Variable] as TextBox).Text = frm.GroupsName;
                    }
                    break;
                #endregion

                #region НАИМЕНОВАНИЯ ТОВАРА И УСЛУГИ
                case EFilterType.GOODVIEW:
                    // Goods are loaded with the argument 2 before the dialog, and the VIEW/EDIT
                    // split applies.
                    TeltaRexData.LoadGoods(2);
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        frm.TypeData = (int)ECodeDataType.Goods;
                        frm.TypeChange = (int)ETypeChange.ComboBox;

                        if (frm.ShowDialog() != DialogResult.OK) { return; }
                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = string.Join(",", frm.selectedItems.Select(o => o.ID).AsEnumerable());
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = string.Join(",", frm.selectedItems.Select(o => o.DisplayName).AsEnumerable());
                    }
                    break;

                case EFilterType.GOODEDIT:
                    TeltaRexData.LoadGoods(2);
                    using (FDictionary frm = new FDictionary(string.Empty, string.Empty, false))
                    {
                        frm.TypeData = (int)ECodeDataType.Goods;
                        frm.TypeChange = (int)ETypeChange.ComboBox;

                        if (frm.ShowDialog() != DialogResult.OK) { return; }
                        position = bsVariables.Find("Name", Variable);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = frm.RecordID.ToString();
                        bsVariables.EndEdit();

                        (tlpMain.Controls[Variable] as TextBox).Text = frm.RecordDisplayName;
                    }
                    break;
                #endregion

                #region ГРУППЫ ТОВАРА И УСЛУГИ
                case EFilterType.GOODGROUPEDIT:
                    // Goods groups follow the same group-dialog pattern as the other group
                    // filters.
                    position = bsVariables.Find("Name", Variable);
                    if (position == -1) { return; }
                    bsVariables.Position = position;

                    using (FDictionaryGroups frm = new FDictionaryGroups(ECodeDataType.Goods,
                        ((DataRowView)bsVariables.Current)["Value"].ToString(), false))
                    {
                        if (frm.ShowDialog() != DialogResult.OK) { return; }

                        ((DataRowView)bsVariables.Current)["Value"] = frm.GroupsID;
                        bsVariables.EndEdit();
                        (tlpMain.Controls[Variable] as TextBox).Text = frm.GroupsName;
                    }
                    break;
                #endregion
            }
        }

        private bool TraverseControls(Control ctrl, string nameControl)
        {
            foreach (Control item in ctrl.Controls)
            {
                TraverseControls(item, nameControl);
                if (item.Controls.ContainsKey(nameControl))
                    return true;

                TraverseControls(item, nameControl);
            }
            return false;
        }

        /// <summary>
        /// ВЫПОЛНЯЕТ ФОМРИРОВАНИЕ ОТЧЕТА
        /// </summary>
        private void ExecuteReport()
        {
            // An empty result means a required value was missing (already reported to the user) or
            // the variant SQL produced nothing; either way the form stays open.
            FinalQuery = BuildQuery();
            if (string.IsNullOrWhiteSpace(FinalQuery))
                return;

            // dsReport is passed by reference, so the call may give the field a new DataSet.
            MethodsReports.ExecuteReport(ref dsReport, FinalQuery);
            // The summary of entered values travels with the result as the table named
            // ReportFilter.
            dsReport.Tables.Add(dtFilters);
            //  ЕСЛИ ОТЧЕТ ПОСТРОЕН НА БАЗЕ FASTREPORT ТО НЕ СТОИТ ЕГО РЕДАКТИРОВАТЬ
            IsFastReports = template.IsFastReports;
            // Setting DialogResult closes a form that was shown modally and returns OK to the code
            // that opened it.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region События формы и объектов

        /// <summary>
        /// ВЫПОЛНЯЕТ ФОМРИРОВАНИЕ ОТЧЕТА
        /// </summary>
        private void tsbExecute_Click(object sender, EventArgs e)
        {
            ExecuteReport();
        }

        /// <summary>
        /// Escape cancels, F9 runs the report, Ctrl+B shows the built SQL, Ctrl+D marks a designer
        /// run and executes, Ctrl+O opens the template file, and F8 asks for the report designer.
        /// The base handler runs first.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (e.KeyCode == Keys.F9)
            {
                // F9 repeats the steps of ExecuteReport line by line, so any change there has to
                // be made here too.
                FinalQuery = BuildQuery();
                if (string.IsNullOrWhiteSpace(FinalQuery))
                    return;
                MethodsReports.ExecuteReport(ref dsReport, FinalQuery);
                dsReport.Tables.Add(dtFilters);
                IsFastReports = template.IsFastReports;
                DialogResult = DialogResult.OK;
            }
            else if (e.Control && (e.KeyCode == Keys.B))
            {
                // Ctrl+B shows the SQL without running it; if a required value is missing, the
                // error is logged first and the message box is empty.
                MessageBox.Show(BuildQuery().ToString(), "TeltaRex Commerce", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (e.Control && (e.KeyCode == Keys.D))
            {
                IsDesigner = true;
                ExecuteReport();
            }
            else if (e.Control && (e.KeyCode == Keys.O))
            {
                string ReportFilePath = AppDomain.CurrentDomain.BaseDirectory + "Reports\\";
                if (isFrontReport)
                    ReportFilePath = AppDomain.CurrentDomain.BaseDirectory + "FrontReports\\";

                // Process.Start with a file path opens the template in whatever program the shell
                // associates with its extension.
                Process.Start(ReportFilePath + ReportFile);
            }
            else if (e.KeyCode == Keys.F8)
            {
                // Administrators go straight to the designer. Other users must sign in again
                // through FAuthorization, and the role it returns has to be the administrator
                // role; the active user's own role is not changed here.
                if (CurrentSettings_v2.ActiveUser.Role != ERoleName.Администратор)
                {
                    // СТАРАЯ РОЛЬ ДО АВТОРИЗАЦИИ
                    int oldRoleID = CurrentSettings_v2.ActiveUser.RoleID;

                    using (FAuthorization frm = new FAuthorization(true))
                    {
                        // ТАК НИЧЕГО НЕ ИЗМЕНИЛОСЬ
                        if (frm.ShowDialog() != DialogResult.OK) { return; }
                        // ПРОВЕРИМ РОЛЬ
                        oldRoleID = frm.AccessRoleID;
                    }

                    if (oldRoleID != (int)ERoleName.Администратор)
                    {
                        AppLogs.MessageLog("Не достаточно прав для запуска редактора отчетов", ELogStatus.Error);
                        return;
                    }
                }

                // The OK result, together with isReportDesigner, closes the form without running a
                // query.
                isReportDesigner = true;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Allows digits and control keys such as Backspace. Both '.' and ',' are turned into the
        /// current culture's decimal separator and refused if the box already holds one; in a
        /// culture whose separator is ',' typing '.' inserts ','.
        /// </summary>
        private void TbFilterValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!e.KeyChar.Equals('.') && !e.KeyChar.Equals(','))
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.KeyChar = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                e.Handled = (sender as TextBox).Text.Contains(e.KeyChar);
            }
        }

        /// <summary>
        /// ПРИ ИЗМЕНЕНИИ РАЗМЕРА
        /// </summary>
        private void FReportFilters_SizeChanged(object sender, EventArgs e)
        {
            // Pending window messages are processed while the form is being resized.
            Application.DoEvents();
        }

        /// <summary>
        /// Checks only the item whose Text matches the clicked one, shows its name in the status
        /// strip and sets CurrentTypeReport from its Tag. It then finds the variant with the same
        /// QueryName and rebuilds the controls for it, which clears everything the user had
        /// entered.
        /// </summary>
        private void tsmiTypeReport_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            foreach (ToolStripMenuItem subItem in tsmiTypeReport.DropDownItems)
            {
                if (subItem.Text != e.ClickedItem.Text)
                    subItem.Checked = false;
                else
                {
                    subItem.Checked = true;
                    tsslReportName.Text = "Вид отчета: " + subItem.Text;
                    CurrentTypeReport = (int)subItem.Tag;
                }
            }

            // If no variant name matches, CurrentIndex and the controls stay as they were.
            foreach (Template item in templateReport.Template.ToArray())
            {
                if (item.QueryName == e.ClickedItem.Text)
                {
                    // ТЕКУЩИЙ ИНДЕКС ПЕРЕМЕННОЙ  
                    CurrentIndex = (int)e.ClickedItem.Tag;
                    // ПЕРЕСОЗДАДИМ ФИЛЬТРЫ НА ФОРМЕ 
                    BuildFilters(CurrentIndex);
                    break;
                }
            }
        }

        private void tsbAbout_Click(object sender, EventArgs e)
        {
            // A menu with no items means a single variant, so the report description is shown.
            if (tsmiTypeReport.DropDownItems.Count == 0)
            {
                MessageBox.Show(templateReport.Description, templateReport.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // For a chosen variant, its own description is preferred, and a blank one falls back
            // to the report description.
            if (string.IsNullOrWhiteSpace(templateReport.Template[CurrentTypeReport].Description))
            {
                MessageBox.Show(templateReport.Description, templateReport.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            MessageBox.Show(templateReport.Template[CurrentTypeReport].Description, templateReport.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// ПОЛУЧАЕТ ИСТОЧНИК ДЛЯ ЗАПОЛНЕНИЕ СПИСКА
        /// </summary>
        public static DataTable ComboBoxSource(string Query)
        {
            // Opens a connection with the current connection string, fills a DataTable from the
            // query text and returns it. A SqlException is logged and gives null; other exceptions
            // propagate. The using block closes the connection even when Fill throws.
            DataTable dt = new DataTable();

            string cs = CurrentSettings_v2.ConnectionString;

            string query = Query;

            SqlConnection sqlConnection = new SqlConnection(cs);

            try
            {
                using (sqlConnection = new SqlConnection(cs))
                {
                    sqlConnection.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter(query, sqlConnection);
                    adapter.Fill(dt);
                }
                return dt;
            }
            catch (SqlException sql)
            {
                AppLogs.MessageLog(sql);
            }

            return null;
        }

        #region Сериализация и десериализация
        private void Serializing()
        {
        }

        private void Deserializing()
        {
        }

        private void FReportFilters_FormClosing(object sender, FormClosingEventArgs e)
        {
            Serializing();
        }
        #endregion

        private void FReportFilters_Load(object sender, EventArgs e)
        {
            Deserializing();

            // A variant passed to the constructor overrides CurrentTypeReport before the restore
            // below.
            if (tmpCurrentTypeReport != -1)
                CurrentTypeReport = tmpCurrentTypeReport;

            try
            {
                #region Если отчет множественный проверяем Сохраненные данные
                // Only indexes above 0 lead to a switch, since variant 0 is already built by the
                // constructor.
                if (CurrentTypeReport > 0)
                {
                    // An index past the menu items resets to 0 and returns, which also skips the
                    // automatic run for variants without filters below.
                    if (tsmiTypeReport.DropDownItems.Count <= CurrentTypeReport)
                    {
                        CurrentTypeReport = 0;
                        return;
                    }

                    //  ИЗМЕНИМ СОСТОЯНИЕ ДОСТУПНЫХ ОТЧЕТОВ
                    foreach (ToolStripMenuItem subItem in tsmiTypeReport.DropDownItems)
                        subItem.Checked = false;
                    (tsmiTypeReport.DropDownItems[CurrentTypeReport] as ToolStripMenuItem).Checked = true;
                    tsslReportName.Text = "Вид отчета: " + (tsmiTypeReport.DropDownItems[CurrentTypeReport] as ToolStripMenuItem).Text;
                    // Tag normally equals the item's position, because the constructor adds items
                    // in list order, so CurrentTypeReport keeps its value here.
                    CurrentTypeReport = (int)(tsmiTypeReport.DropDownItems[CurrentTypeReport] as ToolStripMenuItem).Tag;

                    foreach (Template item in templateReport.Template.ToArray())
                    {
                        // The variant is matched by name and its index taken from the Tag, the
                        // same way the menu handler does it.
                        if (item.QueryName == (tsmiTypeReport.DropDownItems[CurrentTypeReport] as ToolStripMenuItem).Text)
                        {
                            CurrentIndex = (int)(tsmiTypeReport.DropDownItems[CurrentTypeReport] as ToolStripMenuItem).Tag;
                            BuildFilters(CurrentIndex);
                            break;
                        }
                    }

                    Deserializing();
                }

                // Variants without filters run as soon as the form loads, with no input from the
                // user.
                if (IsNoFilters)
                    ExecuteReport();

                #endregion
            }
            catch (Exception ex)
            {
                // Any failure during the restore or the automatic run, including query errors, is
                // logged instead of stopping the form from loading.
                AppLogs.MessageLog(ex, "Ошибка загрузки фильтров отчета", ELogStatus.Error, true);
            }
        }

        #endregion

        /// <summary>
        /// Resets the value controls. Panels get their first operator and an empty number; lists go
        /// to the first entry with Value 0; textboxes and their stored IDs are emptied, except the
        /// locked Object box; date pickers get the current time. CheckBoxes and NumericUpDown
        /// controls are left unchanged.
        /// </summary>
        private void TsbClearFilters_Click(object sender, EventArgs e)
        {
            foreach (Control c in tlpMain.Controls)
            {
                // Equality panels are handled first; their inner controls are reset directly
                // without touching any variable rows.
                if (c is Panel)
                {
                    foreach (Control control in c.Controls)
                    {
                        if (control is ComboBox)
                            (control as ComboBox).SelectedIndex = 0;
                        else if (control is TextBox)
                            control.Text = "";
                    }
                    continue;
                }
                if (c is ComboBox)
                {
                    int position = bsVariables.Find("Name", c.Name);
                    // A list with no variable row ends the whole loop through return, so the
                    // controls after it keep their values.
                    if (position == -1) { return; }
                    bsVariables.Position = position;

                    ((DataRowView)bsVariables.Current)["Value"] = 0;
                    bsVariables.EndEdit();

                    // Lists with no entries are skipped, because setting SelectedIndex 0 on them
                    // would throw.
                    if ((c as ComboBox).Items.Count > 0)
                        (c as ComboBox).SelectedIndex = 0;
                }
                else if (c is TextBox)
                {
                    // The Object textbox keeps its value for a user bound to an object, matching
                    // the lock set up in CreateTextBox.
                    if (CurrentSettings_v2.ActiveUser.ObjectID == 0 || c.Name != "Object")
                    {
                        int position = bsVariables.Find("Name", c.Name);
                        if (position == -1) { return; }
                        bsVariables.Position = position;

                        ((DataRowView)bsVariables.Current)["Value"] = "";
                        bsVariables.EndEdit();

                        c.Text = "";
                    }
                }
                else if (c is DateTimePicker)
                {
                    int position = bsVariables.Find("Name", c.Name);
                    if (position == -1) { return; }
                    bsVariables.Position = position;

                    ((DataRowView)bsVariables.Current)["Value"] = DateTime.Now.ToString();
                    bsVariables.EndEdit();

                    c.Text = DateTime.Now.ToString();
                }
            }
        }
    }
}
