/*
 * Edits a report definition stored as JSON: a TemplateReport holding views (Template), each with
 * its SQL, its TemplateFilters and at most one Diagram. OpenReport or tsbCreateRep_Click puts a
 * report into the template field. Choosing a view runs OpenTemplate, and choosing an entry in
 * cbFilters fills the filter or diagram panel and highlights the matching text. Editing works
 * through toggles whose state is read back from button captions and Enabled flags. CreateFilter,
 * CreateDiagram and SaveTemlate change objects shared with template; SerializeTemplate redraws the
 * JSON preview and writes the file named by args[0].
 */
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using System.IO;
using System.Text.RegularExpressions;
using LormeVan;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using SeriesChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType;

namespace ReportEditor
{
	public partial class FReportDesigner : Form
	{
		public static bool isQuick;

		/// <summary>
		/// Adding WS_EX_COMPOSITED makes Windows paint the form and all its child windows in one
		/// double-buffered pass, which cuts flicker when the many panels and text boxes here are
		/// shown, hidden or resized.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				var cp = base.CreateParams;
				cp.ExStyle |= 0x02000000; // Турн он WS_EX_COMPOSITED
				return cp;
			}
		}

		/// <summary>
		/// Display list for cbTypeChart: each Description becomes the shown text and each member's
		/// integer becomes the bound value, which cbTypeChart_SelectedIndexChanged casts straight
		/// to SeriesChartType, so inserting, removing or reordering a member shifts every chart
		/// type after it. Descriptions must also be unique, because the constructor uses them as
		/// dictionary keys.
		/// </summary>
		public enum SeriesChartTypeTeltaRex
		{
			[Description("Тип точечной диаграммы")]
			Point,

			[Description("Тип упрощенной точечной диаграммы")]
			FastPoint,

			[Description("Пузырьковая диаграмма")]
			Bubble,

			[Description("График")]
			Line,

			[Description("Тип сплайн-диаграммы")]
			Spline,

			[Description("Тип диаграммы \"ступенчатый график\"")]
			StepLine,

			[Description("Тип диаграммы \"упрощенный график\"")]
			FastLine,

			[Description("Тип линейчатой диаграммы")]
			Bar,

			[Description("Тип линейчатой диаграммы с накоплением")]
			StackedBar,

			[Description("Тип нормированной линейчатой диаграммы с накоплением")]
			StackedBar100,

			[Description("Тип гистограммы")]
			Column,

			[Description("Нормированная гистограмма")]
			StackedColumn,

			[Description("Тип диаграммы нормированной гистограммы с накоплением")]
			StackedColumn100,

			[Description("Диаграмма с областями")]
			Area,

			[Description("Тип диаграммы с областями сплайнов")]
			SplineArea,

			[Description("Нормированная диаграмма с областями")]
			StackedArea,

			[Description("Тип диаграммы с областями с накоплением нормированной")]
			StackedArea100,

			[Description("Тип круговой диаграммы")]
			Pie,

			[Description("Кольцевая диаграмма")]
			Doughnut,

			[Description("Биржевая диаграмма")]
			Stock,

			[Description("Диаграмма «японские свечи»")]
			Candlestick,

			[Description("Тип диаграммы диапазона")]
			Range,

			[Description("Тип сплайн-диапазон диаграммы")]
			SplineRange,

			[Description("Тип диаграммы RangeBar")]
			RangeBar,

			[Description("Тип гистограммы диапазона")]
			RangeColumn,

			[Description("Тип лепестковой диаграммы")]
			Radar,

			[Description("Тип полярной диаграммы")]
			Polar,

			[Description("Диаграмма погрешностей")]
			ErrorBar,

			[Description("Тип блочной диаграммы")]
			BoxPlot,

			[Description("Тип диаграммы \"ренко\"")]
			Renko,

			[Description("Тип диаграммы \"график threelinebreak\"")]
			ThreeLineBreak,

			[Description("Тип диаграммы \"каги\"")]
			Kagi,

			[Description("Тип диаграммы \"pointandfigure\"")]
			PointAndFigure,

			[Description("Тип воронкообразной диаграммы")]
			Funnel,

			[Description("Тип пирамидальной диаграммы")]
			Pyramid
		}

		FastColoredTextBoxNS.Style greenstyle = new TextStyle(Brushes.Black, Brushes.Green, FontStyle.Bold | FontStyle.Underline);
		FastColoredTextBoxNS.Style regularstyle = new TextStyle(Brushes.Black, Brushes.White, FontStyle.Regular);

		/// <summary>
		/// Named DataSet whose tables AddDataTable creates and FillDataSet empties when asked to
		/// reload.
		/// </summary>
		readonly DataSet dsGlobalData = new DataSet("TeltaRex");

		/// <summary>
		/// The report being edited. Views and filters listed in the combo boxes are the same
		/// objects held in its Template list, so CreateFilter, CreateDiagram and SaveTemlate change
		/// it directly, while tsbSaveRep_Click copies the common fields and the view order back
		/// before saving.
		/// </summary>
		TemplateReport template = new TemplateReport();
		/// <summary>
		/// Loads the file named in args[0] before the combo boxes are bound, then fills the
		/// filter-type, chart-type and palette lists, reads settings and roles and binds the role
		/// list. An empty args is replaced by a one-element array so that every later read or write
		/// of args[0] works; the slot stays null until a file is opened or saved. Exceptions from
		/// reading or parsing the file aren't caught here, so a bad path stops the form from being
		/// created.
		/// </summary>
		public FReportDesigner(string[] args)
		{
			this.args = args;

			InitializeComponent();

			if (args.Length != 0 && !string.IsNullOrWhiteSpace(args[0]))
				OpenReport(args[0]);

			if (args.Length == 0)
				this.args = new string[1];

			var fStyles = new Dictionary<string, int>();

			// Keys are the enum descriptions and values the enum integers; Dictionary.Add throws
			// if two members share a description. ToList turns the pairs into KeyValuePair items,
			// so DisplayMember Key and ValueMember Value resolve.
			foreach (var item in Enum.GetValues(typeof(LormeVan.BusinesLogic.EFilterType)))
				fStyles.Add(MethodsEnum.GetDescription((LormeVan.BusinesLogic.EFilterType)item), (int)item);

			cbFilterType.DisplayMember = "Key";
			cbFilterType.ValueMember = "Value";
			// DisplayMember and ValueMember are set before DataSource, so SelectedValue is the
			// enum integer from the start, which cbFilterType_SelectedIndexChanged unboxes with a
			// direct int cast.
			cbFilterType.DataSource = fStyles.ToList();

			var chartTypeStyles = new Dictionary<string, int>();
			foreach (var item in Enum.GetValues(typeof(SeriesChartTypeTeltaRex)))
			{
				var descript = MethodsEnum.GetDescription((SeriesChartTypeTeltaRex)item);
				chartTypeStyles.Add(descript, (int)item);
			}

			cbTypeChart.DisplayMember = "Key";
			cbTypeChart.ValueMember = "Value";
			cbTypeChart.DataSource = chartTypeStyles.ToList();


			var pelletStyles = new Dictionary<string, int>();
			// ChartColorPalette is the chart library's own enum, so its own integers are bound
			// here and cbPalette_SelectedIndexChanged casts them back unchanged.
			foreach (var item in Enum.GetValues(typeof(System.Windows.Forms.DataVisualization.Charting.ChartColorPalette)))
				pelletStyles.Add(MethodsEnum.GetDescription((System.Windows.Forms.DataVisualization.Charting.ChartColorPalette)item), (int)item);

			cbPalette.DisplayMember = "Key";
			cbPalette.ValueMember = "Value";
			cbPalette.DataSource = pelletStyles.ToList();

            // The connection string is read only when a config file exists; FillDataSet and
            // RoleUser.GetRoles below run either way.
            if (AppSettings.IsConfigExists())
            {
				AppSettings.GetConnectionString_v2();
            }

			// AddDataTable runs only here. With false, FillDataSet neither clears the tables nor
			// reloads users, because this is the first fill.
			AddDataTable();
			FillDataSet(false);

			List<RoleUser> stypes = null;
			// GetRoles fills stypes through its out parameter; ID becomes the combo value that
			// tsbSaveRep_Click stores into template.RoleID.
			RoleUser.GetRoles(out stypes);
			cbRoleUserID.ValueMember = "ID";
			cbRoleUserID.DisplayMember = "RoleName";
			cbRoleUserID.DataSource = stypes;

			// OpenReport already set SelectedValue, but at that point the role list had no data
			// source, so the role is set again now that the items exist.
			if (args.Length != 0 && !string.IsNullOrWhiteSpace(args[0]))
				cbRoleUserID.SelectedValue = (int)template.RoleID;
		}

        #region Создание временных таблиц в памяти
        /// <summary>
        /// Метод создает временные таблицы для обмена данными между модулями
        /// </summary>
        void AddDataTable()
		{
			// Tables are created by name with no columns, except HotKeys below. Adding a name
			// already in the collection throws DuplicateNameException, so this may run only once.
			dsGlobalData.Tables.Add("Currencies");
			dsGlobalData.Tables.Add("Objects");
			dsGlobalData.Tables.Add("Organizations");
			dsGlobalData.Tables.Add("Partners");
			dsGlobalData.Tables.Add("Goods");
			dsGlobalData.Tables.Add("GoodsProperties");
			dsGlobalData.Tables.Add("GoodsBarcodes");
			dsGlobalData.Tables.Add("Recipes");
			dsGlobalData.Tables.Add("PropertiesTypes");
			dsGlobalData.Tables.Add("PricesRules");
			dsGlobalData.Tables.Add("Tables");
			dsGlobalData.Tables.Add("HotKeys");
			dsGlobalData.Tables["HotKeys"].Columns.Add("ID", typeof(int));
			dsGlobalData.Tables["HotKeys"].Columns.Add("Action");
			dsGlobalData.Tables["HotKeys"].Columns.Add("ActionName");
			dsGlobalData.Tables["HotKeys"].Columns.Add("Value");
		}
		#endregion

		#region Наполнение временных таблиц в памяти актуальными данными

		/// <summary>
		/// Метод наполняет таблицы в памяти необходимыми значениями.
		/// </summary>
		/// <param name="reload">Пересоздать таблицу (очистить) перед наполнением = да, немодифицировать = нет</param>
		void FillDataSet(bool reload)
		{

			// With reload set, every table is emptied of rows except the one named after
			// ECodeDataType.Tables; columns and the set of tables stay as they are.
			if (reload)
				foreach (DataTable item in dsGlobalData.Tables)
				{
					if (item.TableName == ECodeDataType.Tables.ToString())
						continue;
					item.Rows.Clear();
				}

			if (reload)
				User_v3.GetUsers();

			Configuration_v2.GetAll();
			Object_v3.GetObjects();
			// When nothing has set an active user, a user object with only ID 1 filled in is put
			// in its place.
			if (CurrentSettings_v2.ActiveUser == null)
				CurrentSettings_v2.ActiveUser = new LormeVan.BusinesLogic.User_v3() { ID = 1 };
		}

		#endregion

		void OpenReport(string OpenFile)
		{
			// All fields are blanked first, so a file that turns out to be a quick report leaves
			// these fields empty instead of showing the previous report.
			tbName.Text = string.Empty;
			tbDescription.Text = string.Empty;
			tbGroup.Text = string.Empty;
			TbSpecial.Text = string.Empty;
			chbFastRep.Checked=false;
			chbNoFilters.Checked = false;
			chbNoSorting.Checked = false;
			tsslGUID.Text = string.Empty;
			tbSumColumn.Text = string.Empty;
			tbHideColumn.Text = string.Empty;
			tbRepDescr.Text = string.Empty;
			tbFRName.Text = string.Empty;
			fctbSQL.Text = string.Empty;
			
			var TextFile = File.ReadAllText(OpenFile);
			var reports = JsonConvert.DeserializeObject<TemplateReport>(TextFile);

			// A file counts as a full report only if its Template list deserialized to non-null;
			// otherwise the same text is tried as a quick-report file, recognised by a non-null
			// DisplayName.
			if (reports.Template != null)
				template = reports;
			else
			{
				var openQuickmenu = JsonConvert.DeserializeObject<LormeVan.TeltaRex.Modules.StartScreen.QuickReports>(TextFile);

                if (openQuickmenu.DisplayName != null)
                {
					// Yes hides this form and opens the quick-report designer modally on the same
					// file; with either answer the method returns without loading anything into
					// template.
					if (MessageBox.Show("Похоже Вы открыли быстрый отчет, выбрать другой файл или продолжить с этим?\nДа - продолжить с этим файлом\nНет - Остаться здесь и попробовать выбрать другой файл", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						FQuickRepDesigner qrd = new FQuickRepDesigner(new string[] { OpenFile });
						this.Hide();
						qrd.ShowDialog(this);
					}
					return;
				}
			}

			cbRoleUserID.SelectedValue = (int)template.RoleID;

			// The raw file text goes into the preview unchanged; each view is then added to
			// cbVidReport as the same Template object held in template.Template and shown by
			// QueryName.
			fctbFileRep.Text = TextFile;
			tbName.Text = template.Name;
			tbDescription.Text = template.Description;
			tbGroup.Text = template.Group;
			TbSpecial.Text = template.Special;

			cbVidReport.Items.Clear();

			foreach (var item in template.Template)
			{
				cbVidReport.Items.Add(item);
			}

			cbVidReport.DisplayMember = "QueryName";
		}

		/// <summary>
		/// One-element array whose slot 0 holds the path of the report file being edited; null or
		/// blank means the report has not been saved yet. Open, save-as and the test run read or
		/// replace it.
		/// </summary>
		string[] args;

		private void tsbOpenRep_Click(object sender, EventArgs e)
		{
			if (ofdOpen.ShowDialog() != DialogResult.OK)
				return;

			args[0] = ofdOpen.FileName;
			OpenReport(args[0]);

			// Loading the text boxes fires EditRep_TextChanged and marks the title unsaved;
			// assigning Text afterwards replaces the title and drops that mark.
			tsbSaveRep.Enabled = true;
			tsbGenerateRep.Enabled = true;
			Text = "Конструктор отчетов. Просматриваемый отчет: " + args[0];
			gbCommon.Enabled = true;
			gbOptions.Enabled = true;
			gbType.Enabled = true;
			cbFilters.Items.Clear();

			// Only the direct TextBox children of gbOptVid are cleared; the views' own data is
			// untouched.
			foreach (Control item in gbOptVid.Controls)
			{
				if(item is TextBox)
					(item as TextBox).Clear();
			}
		}

		private void cbVidReport_SelectedValueChanged(object sender, EventArgs e)
		{
			if (cbVidReport.SelectedItem == null)
				return;

			// cbVidReport is filled only with Template objects, by OpenReport and SaveTemlate, so
			// the cast succeeds for any selected item.
			OpenTemplate(cbVidReport.SelectedItem as Template);
		}

		/// <summary>
		/// Shows one view: its FastReports name, description and SQL go into the editors, and
		/// cbFilters is refilled with its filters followed by its diagram, if it has one, so a
		/// diagram is always the last entry. Both types are displayed through a Caption property.
		/// </summary>
		private void OpenTemplate(Template t)
		{
			tbFRName.Text = t.FastReportsName;
			tbRepDescr.Text = t.Description;
			fctbSQL.Text = t.SQL;

			cbFilters.Items.Clear();

			if(t.Filters!=null)
			foreach (var item in t.Filters)
			{
				cbFilters.Items.Add(item);
			}

			if (t.TemplateDiagram != null)
				cbFilters.Items.Add(t.TemplateDiagram);
			
			cbFilters.DisplayMember = "Caption";
		}

		/// <summary>
		/// Shows the selected cbFilters entry. Combo-value rows built for the previous entry are
		/// swept out first. A TemplateFilters then fills tlpFilter, sizes and hides rows,
		/// highlights its parameter in fctbSQL, scrolls the preview to it and rebuilds one row per
		/// ComboFilter. A Diagram fills tlpDiagram and the chart instead.
		/// </summary>
		private void cbFilters_SelectedValueChanged(object sender, EventArgs e)
		{
			// Controls are collected first and removed afterwards, because removing from
			// tlpFilter.Controls inside the foreach would change the collection being enumerated.
			// The name test catches the dynamic tbComboName, tbComboValue and tbCombo link
			// controls but keeps the fixed tbComboQuery box.
			List<Control> tbf = new List<Control>();
			foreach (Control c in tlpFilter.Controls)
			{
				if ((c is TextBox && c.Name.Contains("tbCombo") && c.Name != "tbComboQuery") || (c is LinkLabel && c.Name.Contains("tbCombo")))
				{
					tbf.Add(c);
				}
			}

			foreach (Control c in tbf)
			{
				tlpFilter.Controls.Remove(c);
			}

			if (cbFilters.SelectedItem == null)
				return;

			if (cbFilters.SelectedItem is TemplateFilters)
			{
				tlpFilter.Visible = true;
				tlpDiagram.Visible = false;

				var f = cbFilters.SelectedItem as TemplateFilters;

				// When this changes the selection, cbFilterType_SelectedIndexChanged runs and sets
				// visibility and row heights, which the lines below then adjust again from the
				// filter's own fields.
				cbFilterType.SelectedValue = f.Type;
				tbNameFilter.Text = f.Name;
				tbCaptionFilter.Text = f.Caption;
				tbSelect.Text = f.Select;
				tbGroupBy.Text = f.GroupBy;
				tbWhere.Text = f.Value;
				tbComboQuery.Text = f.Query;
				chbIsRequired.Checked = f.IsRequiredField;

				tbWhere.AutoSize = true;
				// Estimates about 5 pixels per character and 16 per line, used only when the text
				// has more characters than the box is wide in pixels. Example: width 206 and 300
				// characters give 300 / (206 / 5) = 300 / 41 = 7 lines, so 112 pixels; 150
				// characters give the fixed 48.
				tbWhere.Height = tbWhere.Text.Length > tbWhere.Width ? tbWhere.Text.Length / (tbWhere.Width / 5) * 16 : 48;

				tbSelect.Visible = !string.IsNullOrWhiteSpace(f.Select);
				lblFilterSelect.Visible = !string.IsNullOrWhiteSpace(f.Select);

				// Rows 5, 6 and 7 hold the SELECT, GROUP BY and combo-query pairs; each gets 26
				// pixels when its field has text and 0 otherwise.
				tlpFilter.RowStyles[5].Height = lblFilterSelect.Visible ? 26 : 0;

				tbGroupBy.Visible = !string.IsNullOrWhiteSpace(f.GroupBy);
				lblFilterGroup.Visible = !string.IsNullOrWhiteSpace(f.GroupBy);
				tlpFilter.RowStyles[6].Height = lblFilterGroup.Visible ? 26 : 0;


				tbComboQuery.Visible = !string.IsNullOrWhiteSpace(f.Query);
				lblFilterComboQuery.Visible = !string.IsNullOrWhiteSpace(f.Query);
				tlpFilter.RowStyles[7].Height = lblFilterComboQuery.Visible ? 26 : 0;

				tbComboQuery.AutoSize = false;
				// This uses the same 5 pixels per character and 16 pixels per line rule, with at
				// least one line of 16 pixels. It divides by zero if the box is narrower than 5
				// pixels.
				tbComboQuery.Height = Math.Max(16, (tbComboQuery.Text.Length / (tbComboQuery.Width / 5)) * 16);

				// The whole SQL text is reset to the plain style before this filter's @Name
				// occurrences are marked, so only one filter is highlighted at a time; FindAll
				// ignores case for fctbSQL.
				fctbSQL.Range.ClearStyle(greenstyle);
				fctbSQL.Range.SetStyle(regularstyle);

				var ranges = FindAll("@" + f.Name, fctbSQL);

				if (ranges.Count != 0)
				{
					foreach (var item in ranges)
					{
						item.SetStyle(greenstyle);
					}
				}

				var st = "\"Name\":\"" + f.Name + "\"";

				// Searches the preview for the indented JSON form "Name": "value", with a space
				// after the colon as Json.NET writes it; FindAll starts at the selected view's
				// name when that is found. If nothing matches, the method ends here and no combo
				// rows are built.
				ranges = FindAll("\"Name\": \"" + f.Name + "\"", fctbFileRep);

				if (ranges.Count == 0)
					return;

				fctbFileRep.Selection = ranges[0];
				fctbFileRep.DoSelectionVisible();

				// Each ComboFilter gets one row: an X link in column 0 that deletes the row
				// through Lbl_Click, a name box in column 1 and a value box in column 2, named
				// with the counter n, as in tbComboName0_1 and tbComboValue0_2. CreateFilter reads
				// them back by those names, and the sweep at the top of this method removes them.
				int n = 0;

				if (f.ComboFilter != null)
					foreach (ComboFilter item in f.ComboFilter)
					{
						int index = tlpFilter.RowCount;
						tlpFilter.RowCount = index + n;

						LinkLabel l = new LinkLabel();
						l.Name = "tbCombo_lbl";
						l.Text = "X";
						l.Click += new EventHandler(this.Lbl_Click);
						tlpFilter.Controls.Add(l, 0, index + n);

						TextBox t = new TextBox();
						t.Name = string.Format("tbComboName{0}_1", n);
						t.Text = item.Name;
						t.Dock = DockStyle.Fill;
						tlpFilter.Controls.Add(t, 1, index + n);

						t = new TextBox();
						t.Name = string.Format("tbComboValue{0}_2", n);
						t.Text = item.Value;
						t.Dock = DockStyle.Fill;
						tlpFilter.Controls.Add(t, 2, index + n);
						n++;
					}
			}

			if (cbFilters.SelectedItem is Diagram)
			{
				tlpFilter.Visible = false;
				tlpDiagram.Visible = true;

				var d = cbFilters.SelectedItem as Diagram;
				
				// Diagram settings are applied only when the preview contains TemplateDiagram
				// (from the view's name onward when that is found); otherwise the chart keeps its
				// previous settings.
				var ranges = FindAll("TemplateDiagram", fctbFileRep);

				if (ranges.Count == 0)
					return;

				var tl = (cbFilters.SelectedItem as Diagram);
				// Colors are kept as ARGB integers, written by Color.ToArgb in CreateDiagram and
				// rebuilt here with Color.FromArgb.
				chart1.BackColor = Color.FromArgb(tl.BackColor);
				chart1.ChartAreas[0].BackColor = Color.FromArgb(tl.ChartBackColor);

				//выбор типа диаграммы
				Enum.TryParse(tl.ChartType, out SeriesChartType chartType);
				// The chart type is stored as the enum member's name; a name Enum.TryParse can't
				// read leaves the zero value, Point.
				chart1.Series[0].ChartType = chartType;

				// Only the four chart kinds listed show the series in the legend, the same rule
				// cbTypeChart_SelectedIndexChanged applies.
				switch (chartType)
				{
					case SeriesChartType.Pie:
					case SeriesChartType.Doughnut:
					case SeriesChartType.Pyramid:
					case SeriesChartType.Funnel:
						chart1.Series[0].IsVisibleInLegend = true;
						break;
					default:
						chart1.Series[0].IsVisibleInLegend = false;
						break;
				}

				chart1.Series[0].LegendText = tl.LegendText;
				// When the state changes, setting Checked fires checkBox1_CheckedChanged, which
				// switches 3D on the chart area.
				chbEnable3D.Checked = tl.Enable3D;
				tbValueX.Text = tl.xValue;
				tbValueY.Text = tl.yValue;

				//выбор цветовой палитры
				Enum.TryParse(tl.Palette, out System.Windows.Forms.DataVisualization.Charting.ChartColorPalette chartPalette);
				// A palette name TryParse can't read leaves the zero value, None.
				chart1.Series[0].Palette = chartPalette;

				// The combo boxes are bound to the integer values of the enums. This depends on
				// SeriesChartTypeTeltaRex matching SeriesChartType member by member, and on
				// ChartColorPalette keeping its own values.
				int rn = Convert.ToInt32(chartType);
				// When these assignments change the selection, cbTypeChart_SelectedIndexChanged
				// and cbPalette_SelectedIndexChanged run and set the chart type, legend
				// visibility, legend text (#VALX: #VALY) and palette again from the combo values.
				cbTypeChart.SelectedValue = rn;

				rn = Convert.ToInt32(chartPalette);
				cbPalette.SelectedValue = rn;

				fctbFileRep.Selection = ranges[0];
				fctbFileRep.DoSelectionVisible();
			}
		}

		/// <summary>
		/// Deletes one combo-value row: every control in the clicked link's row, across all
		/// columns, is removed from tlpFilter and disposed, and RowCount drops by one.
		/// </summary>
		private void Lbl_Click(object sender, EventArgs e)
		{
			int row = tlpFilter.GetRow((LinkLabel)sender);

			for (int i = 0; i < tlpFilter.ColumnCount; i++)
			{
				var v = tlpFilter.GetControlFromPosition(i, row);
				if (v == null) continue;
				tlpFilter.Controls.Remove(v);
				v.Dispose();
			}
			tlpFilter.RowCount--;
		}

		/// <summary>
		/// Returns the ranges in fctb that match the regex pattern and have exactly the pattern's
		/// length. For fctbSQL the match ignores case. For fctbFileRep it is case-sensitive, and
		/// when the selected view's QueryName occurs in the text the search runs from its first
		/// occurrence to the end, so a name is found in or after that view's JSON rather than in an
		/// earlier view. That branch needs a view selected in cbVidReport.
		/// </summary>
		public List<Range> FindAll(string pattern, FastColoredTextBox fctb)
		{
			var s = RegexOptions.IgnoreCase;
			List<Range> list = new List<Range>();
			Range range = fctb.Range.Clone();
			if (fctb == fctbFileRep)
			{
				s = RegexOptions.None;
				// The view name is used as a regex, and only its parentheses are escaped: "Sales
				// (month)" becomes "Sales \(month\)", while other regex characters in a name stay
				// active.
				var txt = ((Template)cbVidReport.SelectedItem).QueryName.Replace("(", @"\(").Replace(")", @"\)");

				foreach (var r in range.GetRangesByLines(txt, s))
					list.Add(r);

				if (list.Count > 0)
				{
					Range r2 = new Range(fctb, list[0].Start, range.End);
					List<Range> l = new List<Range>();

					// Backslashes in the pattern are doubled before searching, and the length
					// check then compares against the doubled pattern.
					pattern = pattern.Replace(@"\", @"\\");

					foreach (var r in r2.GetRangesByLines(pattern, s))
					{
						if (r.Length == pattern.Length)
							l.Add(r);
					}
					return l;
				}
			}
			// Reached for fctbSQL, and for fctbFileRep when the view name isn't found, in which
			// case the whole preview is searched case-sensitively.
			foreach (var r in range.GetRangesByLines(pattern, s))
			{
				if (r.Length == pattern.Length)
					list.Add(r);
			}

			return list;
		}

		/// <summary>
		/// Test run of the report as it is in memory. Nothing happens without at least one view,
		/// and only the first view's SQL is checked for emptiness. The template is written as
		/// indented JSON under the common application data folder, named after the opened file or
		/// Temp, and that copy goes to FReportFilters. After the filter dialog closes with OK, the
		/// data goes to FastReports when the dialog asks for it or names a report file, otherwise
		/// to a non-modal FReportPreview. Exceptions go to AppLogs.MessageLog.
		/// </summary>
		private void tsbGenerateRep_Click(object sender, EventArgs e)
		{
			try
			{
				if (template == null)
					return;
				
				if (template.Template == null)
					return;

				if (template.Template.Count == 0)
					return;

				if (string.IsNullOrWhiteSpace(template.Template[0].SQL))
				{
					MessageBox.Show("Не введен SQL запрос. Продолжение невозможно", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// Only the template object is serialized; edits still sitting in the common text
				// boxes reach it only through tsbSaveRep_Click.
				string json = JsonConvert.SerializeObject(template, Formatting.Indented);

				string name = "Temp";

				if (!string.IsNullOrWhiteSpace(args[0])) name = Path.GetFileNameWithoutExtension(args[0]);

				string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\MiDays\LormeVan\" + name + ".json";
				File.WriteAllText(path, json);

				// With the FastReports option on, an empty .frx with the same base name is created
				// in the Reports folder under the current directory when none exists; File.Create
				// returns an open stream, so it is closed at once.
				if (chbFastRep.Checked)
					if (!File.Exists(@".\Reports\" + Path.GetFileNameWithoutExtension(path) + ".frx"))
					{//не существует файл создаем пустой
						var f = File.Create(@".\Reports\" + Path.GetFileNameWithoutExtension(path) + ".frx");
						f.Close();
					}

				// The test run reads the temporary copy, while args[0] keeps pointing to the file
				// the user opened, so a later save with overwrite writes to that file.
				Text = "Конструктор отчетов. Просматриваемый отчет: " + args[0];

				string n = "Отчет: ";
				string path2 = path;

				DataSet ds;
				string q;
				Template ft;

				// The dialog is built for the temporary copy; the finally block disposes it on
				// every path, including the early returns inside the try.
				FReportFilters fReportFilters = new FReportFilters(path2, false,-1);
				try
				{
					LormeVan.BusinesLogic.ApplicationLog.AddRecord("Запущен отчёт: " + (sender as ToolStripItem).Text, ELogStatus.Information, "TeltaRex Commerce");
					fReportFilters.BringToFront();
					fReportFilters.StartPosition = FormStartPosition.CenterParent;

					if (fReportFilters.ShowDialog() != DialogResult.OK)
						return;

					ds = fReportFilters.dsReport;
					var tc = fReportFilters.TotalColumn;
					var hc = fReportFilters.HideColumn;

					n = fReportFilters.Text;
					q = fReportFilters.FinalQuery;
					var ns = fReportFilters.IsNoSortReports;
					var id = fReportFilters.IsDiagram;
					var d = fReportFilters.Diagram;
					ft = fReportFilters.template;

					if (fReportFilters.IsFastReports)
					{
						// An empty DataSet or an empty first table ends the run with an
						// informational message instead of opening an empty report.
						if (ds.Tables.Count == 0 || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
						{
							AppLogs.MessageLog("Нет данных для формирования отчёта. При использовании фильтров, пробуйте указать другие значения.", ELogStatus.Information, true);
							return;
						}

						Reporting.ShowReport(path2, ds, fReportFilters.IsDesigner);
						return;
					}

					if (!string.IsNullOrWhiteSpace(fReportFilters.FastReportsName))
					{
						Reporting.ShowReport(fReportFilters.FastReportsName, ds, fReportFilters.IsDesigner);
						return;
					}
				}
				finally
				{
					if (fReportFilters != null) fReportFilters.Dispose();
				}

				// ft, ds and q are assigned here, because every path through the try that doesn't
				// reach this line returns.
				FReportPreview r = new FReportPreview(ft, ds, path2, null) { FinalQuery = q, Text = n };

				r.Show();
			}
			catch (Exception ex)
			{
				LormeVan.BusinesLogic.AppLogs.MessageLog(ex, "Метод [ReportFilterOpen_Click]", ELogStatus.Information, false, true);
			}
		}

		/// <summary>
		/// One button toggles between editing and saving the selected entry, with its caption
		/// showing the state. Entering edit mode locks the lists and the add and delete buttons;
		/// saving writes the panel back into the same object through CreateFilter or CreateDiagram
		/// and unlocks them. For a diagram, a failed check in CreateDiagram returns before the
		/// toggle, so the panel stays open for correction.
		/// </summary>
		private void btnEditFilter_Click(object sender, EventArgs e)
		{
			if (cbFilters.SelectedItem == null)
				return;

			if (cbFilters.SelectedItem is TemplateFilters)
			{
				if (tlpFilter.Enabled)
				{
					var tf = cbFilters.SelectedItem as TemplateFilters;
					CreateFilter(tf);
				}
				else
				{
					// Jumping to the last type and back makes cbFilterType_SelectedIndexChanged
					// run, so row visibility is recomputed for the current type; if the current
					// index is already the last, neither assignment changes it and no event fires.
					int i = cbFilterType.SelectedIndex;
					cbFilterType.SelectedIndex = cbFilterType.Items.Count - 1;
					cbFilterType.SelectedIndex = i;
					cbFilters.Enabled = false;
					cbFilterType.Enabled = false;
					cbVidReport.Enabled = false;
					btnAddFilter.Enabled = false;
					btnDeleteFilter.Enabled = false;
				}

				tlpFilter.Enabled = !tlpFilter.Enabled;
				// The SQL editor is writable only while the filter panel is in edit mode, so the
				// query can be changed together with the filter.
				fctbSQL.ReadOnly = !tlpFilter.Enabled;
				btnEditFilter.Text = tlpFilter.Enabled ? "Сохранить" : "Редактировать";

			}

			if (cbFilters.SelectedItem is Diagram)
			{
				if (tlpDiagram.Enabled)
				{
					var td = cbFilters.SelectedItem as Diagram;
					if (!CreateDiagram(td))
						return;
				}
				else
				{
					int i = cbFilterType.SelectedIndex;
					cbFilterType.SelectedIndex = cbFilterType.Items.Count - 1;
					cbFilterType.SelectedIndex = i;
					cbFilters.Enabled = false;
					cbFilterType.Enabled = false;
					cbVidReport.Enabled = false;
					btnAddFilter.Enabled = false;
					btnDeleteFilter.Enabled = false;
				}
				tlpDiagram.Enabled = !tlpDiagram.Enabled;
				btnEditFilter.Text = tlpDiagram.Enabled ? "Сохранить" : "Редактировать";
			}
		}

		private void btnDeleteFilter_Click(object sender, EventArgs e)
		{
			if (cbVidReport.SelectedItem == null)
				return;

			if (cbFilters.SelectedItem == null)
				return;

			// A filter is removed from the view's Filters and a diagram from its TemplateDiagram,
			// so neither comes back the next time the view is opened.
			if (cbFilters.SelectedItem is TemplateFilters)
				((Template)cbVidReport.SelectedItem).Filters.Remove(cbFilters.SelectedItem as TemplateFilters);
			else if (cbFilters.SelectedItem is Diagram)
				((Template)cbVidReport.SelectedItem).TemplateDiagram = null;

			// The list entry is removed after the model change; SerializeTemplate then redraws the
			// preview without writing a file, and selecting the first remaining entry reloads the
			// panels from it.
			cbFilters.Items.Remove(cbFilters.SelectedItem);
			SerializeTemplate();
			if (cbFilters.Items.Count > 0)
				cbFilters.SelectedIndex = 0;
		}

		private void SerializeTemplate(bool WriteFile = false)
		{
			string json = JsonConvert.SerializeObject(template, Formatting.Indented);
			fctbFileRep.Text = Regex.Unescape(json);

			if (WriteFile)
			{
				if (!string.IsNullOrWhiteSpace(args[0]) && !string.IsNullOrWhiteSpace(Path.GetFileNameWithoutExtension(args[0])))
				{
					if (MessageBox.Show("Хотите перезаписать существующий файл?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						File.WriteAllText(args[0], json);
						this.Text = this.Text.Replace("*(не сохранен)", "");
					}
					else
					{
						if (sfdCreateReport.ShowDialog() != DialogResult.OK)
							return;

						File.WriteAllText(sfdCreateReport.FileName, json);
						args[0] = sfdCreateReport.FileName;
						Text = "Конструктор отчетов. Просматриваемый отчет: " + args[0];
					}
				}
				else
				{
					if (sfdCreateReport.ShowDialog() != DialogResult.OK)
						return;

					File.WriteAllText(sfdCreateReport.FileName, json);
					args[0] = sfdCreateReport.FileName;
					Text = "Конструктор отчетов. Просматриваемый отчет: " + args[0];

					// Only this branch creates a matching .frx, placed next to the new file by
					// replacing .json in its path.
					if (chbFastRep.Checked)
						if (!File.Exists(args[0].Replace(".json", ".frx")))
							File.Create(args[0].Replace(".json", ".frx")).Close();
				}
			}
		}

		#region КОНСТРУИРОВАНИЕ ФИЛЬТРА

		/// <summary>
		/// Shows only the inputs a filter type uses. Plain value types keep just the WHERE value;
		/// Combo shows the add button and the two captions for fixed name and value pairs; ComboAdd
		/// shows the query box; any other type shows the SELECT and GROUP BY boxes.
		/// </summary>
		private void cbFilterType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedValue is the boxed enum integer bound in the constructor, so the direct cast
			// needs a selected item.
			int indexChange = ((int)(cbFilterType).SelectedValue);

			switch (indexChange)
			{
				case (int)EFilterType.String:
				case (int)EFilterType.NumedMinMax:
				case (int)EFilterType.DateMonth:
				case (int)EFilterType.DateInterval:
				case (int)EFilterType.DateDays:
				case (int)EFilterType.DateTimeInterval:
				case (int)EFilterType.Boolean:
				case (int)EFilterType.ListObject:
				case (int)EFilterType.CheckBox:
					lblFilterSelect.Visible = false;
					tbSelect.Visible = false;
					lblFilterGroup.Visible = false;
					tbGroupBy.Visible = false;
					tbComboQuery.Visible = false;
					lblFilterComboQuery.Visible = false;
					btnAddCombo.Visible = false;
					lblFilterTxtCombo.Visible = false;
					lblFilterTxtValueCombo.Visible = false;
					break;

				case (int)EFilterType.Combo:
					lblFilterSelect.Visible = false;
					tbSelect.Visible = false;
					lblFilterGroup.Visible = false;
					tbGroupBy.Visible = false;
					tbComboQuery.Visible = false;
					lblFilterComboQuery.Visible = false;
					btnAddCombo.Visible = true;
					lblFilterTxtCombo.Visible = true;
					lblFilterTxtValueCombo.Visible = true;
					break;

				case (int)EFilterType.ComboAdd:
					lblFilterSelect.Visible = false;
					tbSelect.Visible = false;
					lblFilterGroup.Visible = false;
					tbGroupBy.Visible = false;
					tbComboQuery.Visible = true;
					lblFilterComboQuery.Visible = true;
					btnAddCombo.Visible = false;
					lblFilterTxtCombo.Visible = false;
					lblFilterTxtValueCombo.Visible = false;
					break;

				default:
					lblFilterSelect.Visible = true;
					tbSelect.Visible = true;
					lblFilterGroup.Visible = true;
					tbGroupBy.Visible = true;
					tbComboQuery.Visible = false;
					lblFilterComboQuery.Visible = false;
					btnAddCombo.Visible = false;
					lblFilterTxtCombo.Visible = false;
					lblFilterTxtValueCombo.Visible = false;
					break;
			}

			// Rows 5 to 9 hold SELECT, GROUP BY, the combo query, the add button and the captions;
			// for Combo the heights come out 0, 0, 0, 26, 26. Visible reads false while tlpFilter
			// itself is hidden, so then every row gets 0.
			tlpFilter.RowStyles[5].Height = lblFilterSelect.Visible ? 26 : 0;
			tlpFilter.RowStyles[6].Height = lblFilterGroup.Visible ? 26 : 0;
			tlpFilter.RowStyles[7].Height = lblFilterComboQuery.Visible ? 26 : 0;
			tlpFilter.RowStyles[8].Height = btnAddCombo.Visible ? 26 : 0;
			tlpFilter.RowStyles[9].Height = lblFilterTxtCombo.Visible ? 26 : 0;
		}

		/// <summary>
		/// Appends one empty name and value row with an X link, numbered by the current RowCount.
		/// The names contain tbCombo, so CreateFilter reads the pair back and the next selection
		/// change in cbFilters removes it.
		/// </summary>
		private void btnAddCombo_Click(object sender, EventArgs e)
		{
			int index = tlpFilter.RowCount;
			tlpFilter.RowCount = index + 1;

			LinkLabel l = new LinkLabel();
			l.Name = "tbComboLbl";
			l.Text = "X";
			l.Click += new EventHandler(this.Lbl_Click);
			tlpFilter.Controls.Add(l, 0, index + 1);

			TextBox t = new TextBox();
			t.Name = string.Format("tbComboName{0}_1", index);
			t.Dock = DockStyle.Fill;
			tlpFilter.Controls.Add(t, 1, index + 1);

			t = new TextBox();
			t.Name = string.Format("tbComboValue{0}_2", index);
			t.Dock = DockStyle.Fill;
			tlpFilter.Controls.Add(t, 2, index + 1);
		}

		private void cbVidReport_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any selected view enables the filter group and copies its QueryName into the
			// view-name box; clearing the selection disables the group.
			if (cbVidReport.SelectedItem != null)
			{
				gbFilters.Enabled = true;
				tbVidName.Text = ((Template)cbVidReport.SelectedItem).QueryName;
			}
			else
			{
				gbFilters.Enabled = false;
			}
		}

		private void cbFilters_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Edit and delete are enabled exactly when an entry is selected in cbFilters.
			if (cbFilters.SelectedItem != null)
			{
				btnEditFilter.Enabled = true;
				btnDeleteFilter.Enabled = true;
			}
			else
			{
				btnEditFilter.Enabled = false;
				btnDeleteFilter.Enabled = false;
			}
		}
		#endregion

		/// <summary>
		/// Validates the panel and stores the diagram settings in tf. Both axis fields must be
		/// non-blank, otherwise a message is shown and false returned with tf untouched. Colors,
		/// chart type and palette are read from chart1, which the color buttons and combo handlers
		/// keep current, and stored as ARGB integers and enum names. A view without a diagram gets
		/// tf attached and listed. Needs a view selected in cbVidReport.
		/// </summary>
		private bool CreateDiagram(Diagram tf)
		{
			if (string.IsNullOrWhiteSpace(tbValueX.Text))
			{
				MessageBox.Show("Значение по оси X не может быть пустым", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			if (string.IsNullOrWhiteSpace(tbValueY.Text))
			{
				MessageBox.Show("Значение по оси Y не может быть пустым", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			
			tf.BackColor = chart1.BackColor.ToArgb();
			tf.ChartBackColor = chart1.ChartAreas[0].BackColor.ToArgb();
			tf.ChartType = chart1.Series[0].ChartType.ToString();
			tf.Enable3D = chbEnable3D.Checked;
			tf.xValue = tbValueX.Text;
			tf.yValue = tbValueY.Text;
			tf.Palette = chart1.Series[0].Palette.ToString();

			if (((Template)cbVidReport.SelectedItem).TemplateDiagram == null)
			{
				((Template)cbVidReport.SelectedItem).TemplateDiagram = tf;
				cbFilters.Items.Add(tf);
			}

			SerializeTemplate();

			// Setting null first makes the next assignment a real change even when tf was already
			// selected, so cbFilters_SelectedValueChanged runs and reloads the panel from the
			// saved object.
			cbFilters.SelectedItem = null;
			cbFilters.SelectedItem = tf;

			cbFilters.Text = tf.Caption;

			cbFilters.Enabled = true;
			cbFilterType.Enabled = true;
			cbVidReport.Enabled = true;
			btnAddFilter.Enabled = true;
			btnDeleteFilter.Enabled = true;

			return true;
		}

		/// <summary>
		/// Copies the filter panel into tf, storing blank SELECT, GROUP BY, WHERE and query text as
		/// null. A tf with nothing selected in cbFilters is treated as new and appended to the
		/// view's Filters and to the list; otherwise the selected object is changed in place. The
		/// preview is then redrawn and the view and filter reselected so the list and panel are
		/// rebuilt from the model. Needs a view selected.
		/// </summary>
		private void CreateFilter(TemplateFilters tf)
		{
			tf.Caption = tbCaptionFilter.Text;
			tf.Name = tbNameFilter.Text;
			tf.Caption = tbCaptionFilter.Text;
			tf.Select = string.IsNullOrWhiteSpace(tbSelect.Text) ? null : tbSelect.Text;
			tf.GroupBy = string.IsNullOrWhiteSpace(tbGroupBy.Text) ? null : tbGroupBy.Text;
			tf.Value = string.IsNullOrWhiteSpace(tbWhere.Text) ? null : tbWhere.Text;
			tf.Query = string.IsNullOrWhiteSpace(tbComboQuery.Text) ? null : tbComboQuery.Text;
			tf.IsRequiredField = chbIsRequired.Checked;
			tf.Type = Convert.ToInt32(cbFilterType.SelectedValue);

			// For Combo, ComboFilter is rebuilt from scratch from the panel; other types leave any
			// existing list as it was.
			if (tf.Type == (int)EFilterType.Combo)
			{
				tf.ComboFilter = new List<ComboFilter>();
				// Rows from 7 up to RowCount are scanned by position, and a row counts only when
				// columns 1 and 2 both hold dynamic tbCombo text boxes; tbComboQuery is excluded
				// by name, and the button and labels aren't text boxes. Example: tbComboName0_1
				// holding Yes and tbComboValue0_2 holding 1 become a ComboFilter with Name Yes and
				// Value 1.
				for (int i = 7; i <= tlpFilter.RowCount; i++)
				{
					var c2 = tlpFilter.GetControlFromPosition(1, i);
					var c3 = tlpFilter.GetControlFromPosition(2, i);

					if (c2 is TextBox && c2.Name.Contains("tbCombo") && c2.Name != "tbComboQuery" && c3 is TextBox && c3.Name.Contains("tbCombo") && c3.Name != "tbComboQuery")
					{
						LormeVan.BusinesLogic.ComboFilter cf = new LormeVan.BusinesLogic.ComboFilter();
						cf.Name = c2.Text;
						cf.Value = c3.Text;
						tf.ComboFilter.Add(cf);
					}
				}
			}

			if (((Template)cbVidReport.SelectedItem).Filters == null)
			{
				((Template)cbVidReport.SelectedItem).Filters = new List<TemplateFilters>();
			}

			if (cbFilters.SelectedItem == null)
			{
				((Template)cbVidReport.SelectedItem).Filters.Add(tf);
				cbFilters.Items.Add(tf);
				cbFilters.DisplayMember = "Caption";
			}

			SerializeTemplate();

			// Reselecting the view through null runs OpenTemplate, which clears and refills
			// cbFilters with the same objects, so tf can be selected again by reference.
			var t = (Template)cbVidReport.SelectedItem;

			cbVidReport.SelectedItem = null;
			cbVidReport.SelectedItem = t;

			cbFilters.SelectedItem = null;
			cbFilters.SelectedItem = tf;

			cbFilters.Enabled = true;
			cbFilterType.Enabled = true;
			cbVidReport.Enabled = true;
			btnAddFilter.Enabled = true;
			btnDeleteFilter.Enabled = true;
		}

		/// <summary>
		/// The same button starts and finishes adding. While a new view awaits saving, shown by the
		/// Записать caption on btnAddVidReport, nothing may be added. When this button reads
		/// Записать, the open panel is saved as a new filter or diagram; otherwise the context menu
		/// opens at the cursor to choose between a filter and a diagram.
		/// </summary>
		private void btnAddFilter_Click(object sender, EventArgs e)
		{
			bool isSave = false;

			if (btnAddVidReport.Text == "Записать")
				isSave = true;

			if (isSave)
			{
				MessageBox.Show("Имеются несохраненные данные: вид отчета. Сохраните и повторите попытку.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			if (btnAddFilter.Text == "Записать")
			{
				if (tlpFilter.Enabled)
				{
					// tsmiFilter_Click cleared the selection in cbFilters, so CreateFilter appends
					// this new object instead of editing an existing one.
					LormeVan.BusinesLogic.TemplateFilters tf = new TemplateFilters();
					CreateFilter(tf);

					tlpFilter.Enabled = !tlpFilter.Enabled;
					btnAddFilter.Text = tlpFilter.Enabled ? "Записать" : "Добавить";
				}
				else if (tlpDiagram.Enabled)
				{
					LormeVan.BusinesLogic.Diagram td = new Diagram();
					CreateDiagram(td);

					tlpDiagram.Enabled = !tlpDiagram.Enabled;
					btnAddFilter.Text = tlpDiagram.Enabled ? "Записать" : "Добавить";
				}
				return;
			}

			cmsAddFilter.Show(Control.MousePosition);
		}

		/// <summary>
		/// Copies the view panel and SQL into t. With no view selected, t is new: its name and SQL
		/// must be non-blank, then it is added to cbVidReport and template.Template and selected.
		/// Otherwise t is the selected view, changed in place; the selection is cleared, the text
		/// reset and t reselected so the combo shows a changed QueryName, and the selected filter
		/// is restored. Returns false only when a check fails.
		/// </summary>
		private bool SaveTemlate(Template t)
		{
			t.Description = tbRepDescr.Text;
			t.FastReportsName = tbFRName.Text;
			t.QueryName = tbVidName.Text;
			t.SQL = fctbSQL.Text;

			if (cbVidReport.SelectedItem == null)
			{
				
				if (string.IsNullOrWhiteSpace(t.QueryName))
				{
					MessageBox.Show("Не введено имя вида отчета. Продолжение невозможно", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}

				if (string.IsNullOrWhiteSpace(t.SQL))
				{
					MessageBox.Show("Не введен SQL запрос. Продолжение невозможно", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}
				cbVidReport.Items.Add(t);

				cbVidReport.DisplayMember = "QueryName";
				cbVidReport.SelectedItem = null;
				cbVidReport.SelectedItem = t;

				template.Template.Add(t);
			}
			else
			{
				// OpenTemplate, run by reselecting the view, refills cbFilters with the same
				// objects, so the remembered entry can be selected again by reference.
				var fs = cbFilters.SelectedItem;
				cbVidReport.SelectedItem = null;
				cbVidReport.ResetText();
				cbVidReport.DisplayMember = "QueryName";
				cbVidReport.SelectedItem = t;
				cbFilters.SelectedItem = fs;
			}

			SerializeTemplate();
			return true;
		}

		/// <summary>
		/// Toggles edit mode for the selected view. Leaving edit mode saves through SaveTemlate,
		/// and a failed save returns with the mode unchanged. The caption is chosen from the state
		/// before the toggle, and the SQL editor's read-only flag flips with the group.
		/// </summary>
		private void btnEditVidReport_Click(object sender, EventArgs e)
		{
			if (cbVidReport.SelectedItem == null)
				return;

			if (gbOptVid.Enabled)
			{
				var t = (Template)cbVidReport.SelectedItem;
				if (!SaveTemlate(t))
					return;
			}

			btnEditVidReport.Text = gbOptVid.Enabled ? "Редактировать" : "Сохранить";

			gbOptVid.Enabled = !gbOptVid.Enabled;
			fctbSQL.ReadOnly = !fctbSQL.ReadOnly;
		}

		/// <summary>
		/// Adds a view in two clicks: the first clears the selection, the view fields, the SQL and
		/// the filter list and opens gbOptVid; the second saves the fields as a new Template
		/// through SaveTemlate. It needs template.Template, which OpenReport and tsbCreateRep_Click
		/// provide. The Записать caption is what btnAddFilter_Click and tsbSaveRep_Click test to
		/// detect a pending view.
		/// </summary>
		private void btnAddVidReport_Click(object sender, EventArgs e)
		{
			if (template.Template == null)
				return;

			if (gbOptVid.Enabled)
			{
				Template t = new Template();
				if (!SaveTemlate(t))
					return;
			}
			else
			{
				// With the selection null, SaveTemlate treats the next save as a new view.
				cbVidReport.SelectedItem = null;
				tbRepDescr.Clear();
				tbFRName.Clear();
				tbHideColumn.Clear();
				tbSumColumn.Clear();
				tbVidName.Clear();
				fctbSQL.Clear();
				cbFilters.SelectedItem = null;
				cbFilters.Items.Clear();

				foreach (Control item in tlpFilter.Controls)
				{
					if (item is TextBox)
						(item as TextBox).Clear();
				}
			}

			btnAddVidReport.Text = gbOptVid.Enabled ? "Добавить вид отчета" : "Записать";

			gbOptVid.Enabled = !gbOptVid.Enabled;
			fctbSQL.ReadOnly = !fctbSQL.ReadOnly;
		}

		/// <summary>
		/// Starts an empty report: a new template with an empty view list, a fresh GUID in the
		/// status bar, and cleared common fields and editors. The title carries the unsaved mark.
		/// </summary>
		private void tsbCreateRep_Click(object sender, EventArgs e)
		{
			template = new TemplateReport();

			tsslGUID.Text = Guid.NewGuid().ToString();

			tbName.Clear();
			tbGroup.Clear();
			tbDescription.Clear();
			TbSpecial.Clear();
			chbFastRep.Checked = false;
			chbNoFilters.Checked = false;
			chbNoSorting.Checked = false;

			cbFilters.Items.Clear();
			cbVidReport.Items.Clear();
			fctbFileRep.Clear();
			fctbSQL.Clear();
			template.Template = new List<Template>();


			tsbSaveRep.Enabled = true;
			tsbGenerateRep.Enabled = true;
			Text = "*(не сохранен)Конструктор отчетов.";

			gbCommon.Enabled = true;
			gbOptions.Enabled = true;
			gbType.Enabled = true;
		}

		#region DragDrop (добавление значения фильтра с помощью переноса в SQL запрос)
		private void fctbSQL_DragDrop(object sender, DragEventArgs e)
		{
			// label_MouseDown passes the Label itself as drag data, which is stored under its type
			// name, hence this format string.
			if (e.Data.GetDataPresent("System.Windows.Forms.Label", false))
			{
				Label source = (Label)e.Data.GetData("System.Windows.Forms.Label");
				string Str = tbNameFilter.Text;

				// The inserted name comes from tbNameFilter: with Shop, lblFilterSelect gives
				// @Shop_S, lblFilterGroup gives @Shop_GB and any other label gives @Shop.
				switch (source.Name)
				{
					case "lblFilterSelect":
						Str = "@" + Str + "_S";
						break;
					case "lblFilterGroup":
						Str = "@" + Str + "_GB";
						break;
					default:
						Str = "@" + Str;
						break;
				}

				fctbSQL.InsertText(Str);
			}
		}

		private void fctbSQL_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.All;  // Разрешаем всё. Если нужно более специфичное поведение, указывайте конкретно какие операции разрешаем.
		}

		/// <summary>
		/// The designer hooks this to MouseMove of the filter-panel labels.
		/// </summary>
		private void label_MouseDown(object sender, MouseEventArgs e)
		{
			((Label)sender).DoDragDrop(sender, DragDropEffects.All); // Начало операции Drag and Drop, разрешаем все возможные операции
		}
		#endregion
		/// <summary>
		/// Refuses to save while any toggle is mid-edit, detected from four button captions. Copies
		/// the common fields into template, and the role only when one is selected. When
		/// cbVidReport has items, template.Template is rebuilt from them in list order; an empty
		/// list leaves it as it was. SerializeTemplate(true) then writes the file.
		/// </summary>
		private void tsbSaveRep_Click(object sender, EventArgs e)
		{
			bool isSave = false;

			if (btnAddFilter.Text == "Записать")
				isSave = true;

			if (btnEditFilter.Text == "Сохранить")
				isSave = true;

			if (btnEditVidReport.Text == "Сохранить")
				isSave = true;

			if (btnAddVidReport.Text == "Записать")
				isSave = true;

			if (isSave)
			{
				MessageBox.Show("Имеются несохраненные данные (фильтр или вид отчета). Сохраните и повторите попытку.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			template.Group = tbGroup.Text;
			template.Name = tbName.Text;
			template.Special = TbSpecial.Text;
			template.Description = tbDescription.Text;
			if (cbRoleUserID.SelectedValue != null)
				template.RoleID = Convert.ToInt32(cbRoleUserID.SelectedValue);

			#region ТОЛЬКО, ЕСЛИ ЕСТЬ СОДЕРЖИМОЕ - ЗАПИСЫВАЕМ В template В ПАМЯТИ
			if (cbVidReport.Items.Count > 0)
			{
				template.Template.Clear();

				foreach (Template item in cbVidReport.Items)
				{
					template.Template.Add(item);
				}
			}
			#endregion

			SerializeTemplate(true);
		}

		/// <summary>
		/// The constructor leaves args at least one element long, so args[0] decides the state:
		/// without a path, saving and test runs are disabled; with one, every group is enabled and
		/// the title shows the path. This also replaces any unsaved mark set while OpenReport
		/// filled the text boxes.
		/// </summary>
		private void FReportDesigner_Load(object sender, EventArgs e)
		{
			if (args.Length == 0 || string.IsNullOrWhiteSpace(args[0]))
			{
				tsbSaveRep.Enabled = false;
				tsbGenerateRep.Enabled = false;
				Text = "Конструктор отчетов";
			}
			else
				if (!string.IsNullOrWhiteSpace(args[0]))
			{
				tsbSaveRep.Enabled = true;
				tsbGenerateRep.Enabled = true;
				Text = "Конструктор отчетов. Просматриваемый отчет: " + args[0];
				gbCommon.Enabled = true;
				gbOptions.Enabled = true;
				gbType.Enabled = true;
				gbOptVid.Enabled = true;
				gbFilters.Enabled = true;
			}
		}

		/// <summary>
		/// Adds the unsaved mark to the title only once; SerializeTemplate removes it when
		/// overwriting, and titles set elsewhere replace it.
		/// </summary>
		void RepTextChanged()
		{
			if (!this.Text.Contains("*(не сохранен)"))
				this.Text = "*(не сохранен)" + this.Text;
		}

		/// <summary>
		/// Wired to the four text boxes of the common group.
		/// </summary>
		private void EditRep_TextChanged(object sender, EventArgs e)
		{
			RepTextChanged();
		}

		private void cbTypeChart_SelectedIndexChanged(object sender, EventArgs e)
		{
            // The bound value is the SeriesChartTypeTeltaRex integer, cast straight to
            // SeriesChartType.
            chart1.Series[0].ChartType = ((System.Windows.Forms.DataVisualization.Charting.SeriesChartType)Convert.ToInt32(cbTypeChart.SelectedValue));

			//выключить видимость "легенды" для некоторых видов диаграмм
			switch (chart1.Series[0].ChartType)
			{
				case SeriesChartType.Pie:
				case SeriesChartType.Doughnut:
				case SeriesChartType.Pyramid:
				case SeriesChartType.Funnel:
					chart1.Series[0].IsVisibleInLegend = true;
					break;
				default:
					chart1.Series[0].IsVisibleInLegend = false;
					break;
			}

			// #VALX and #VALY are chart keywords for each point's X and Y values.
			chart1.Series[0].LegendText = "#VALX: #VALY";
		}

		/// <summary>
		/// Both color buttons share colorDialog1; the chosen color lives only on chart1 until
		/// CreateDiagram copies it into the diagram.
		/// </summary>
		private void btnBackColor_Click(object sender, EventArgs e)
		{
			if (colorDialog1.ShowDialog() != DialogResult.OK)
				return;

			chart1.BackColor = colorDialog1.Color;
		}

		private void btnChartBackColor_Click(object sender, EventArgs e)
		{
			if (colorDialog1.ShowDialog() != DialogResult.OK)
				return;

			chart1.ChartAreas[0].BackColor = colorDialog1.Color;
		}

		/// <summary>
		/// Wired to chbEnable3D; CreateDiagram reads the check box, not the chart area.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			chart1.ChartAreas[0].Area3DStyle.Enable3D = chbEnable3D.Checked;
		}

		private void cbPalette_SelectedIndexChanged(object sender, EventArgs e)
		{
            chart1.Series[0].Palette = ((System.Windows.Forms.DataVisualization.Charting.ChartColorPalette)Convert.ToInt32(cbPalette.SelectedValue));
		}

		/// <summary>
		/// Prepares tlpFilter for a new filter. The selection is cleared so CreateFilter will
		/// append, the type index bounce refreshes the row layout, the lists are locked, and edit
		/// mode toggles together with the add button caption. When the panel is now enabled, its
		/// text boxes are emptied and the dynamic combo boxes removed; finally the type is set to
		/// the enum value 0.
		/// </summary>
		private void tsmiFilter_Click(object sender, EventArgs e)
		{
			tlpFilter.Visible = true;
			tlpDiagram.Visible = false;

			cbFilters.SelectedItem = null;

			int indexFilter = cbFilterType.SelectedIndex;
			cbFilterType.SelectedIndex = cbFilterType.Items.Count - 1;
			cbFilterType.SelectedIndex = indexFilter;
			cbFilters.Enabled = false;
			cbFilterType.Enabled = true;
			cbVidReport.Enabled = false;

			btnAddFilter.Enabled = true;
			btnDeleteFilter.Enabled = false;
			tlpFilter.Enabled = !tlpFilter.Enabled;
			btnAddFilter.Text = tlpFilter.Enabled ? "Записать" : "Добавить";

			List<Control> cl = new List<Control>();

			if (tlpFilter.Enabled)
				foreach (Control item in tlpFilter.Controls)
				{
					if (item is TextBox)
					{
						(item as TextBox).Clear();
						if ((item is TextBox && item.Name.Contains("tbCombo") && item.Name != "tbComboQuery") || (item is LinkLabel && item.Name.Contains("tbCombo")))
							cl.Add(item);
					}
				}

			foreach (Control item in cl)
			{
				tlpFilter.Controls.Remove(item);
			}

			cbFilterType.SelectedValue = 0;
		}

		/// <summary>
		/// Opens tlpDiagram for a new diagram unless the selected view already has one, since a
		/// view holds at most one in TemplateDiagram; a view must be selected. The chart keeps the
		/// settings it last showed, and CreateDiagram reads them when Записать is pressed.
		/// </summary>
		private void tsmiDiagramma_Click(object sender, EventArgs e)
		{
			if (((Template)cbVidReport.SelectedItem).TemplateDiagram != null)
			{
				MessageBox.Show("В отчете не может быть 2 диаграммы. Выберите существующую в списке фильтров и отредактируйте", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			tlpFilter.Visible = false;
			tlpDiagram.Visible = true;

			cbFilters.SelectedItem = null;

			btnAddFilter.Enabled = true;
			btnDeleteFilter.Enabled = false;

			tlpDiagram.Enabled = true;

			btnAddFilter.Text = "Записать";

			if (!tlpDiagram.Enabled)
				return;

			foreach (Control item in tlpDiagram.Controls)
			{
				if (item is TextBox)
				{
					(item as TextBox).Clear();
				}
			}
		}
	}
}
