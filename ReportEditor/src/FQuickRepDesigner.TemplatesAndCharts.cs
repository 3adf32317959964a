/*
 * Drives the quick-report editor: a QuickReports template is read from the JSON file named by
 * args[0], or created empty from the Create menu, and its name, SQL and chart settings fill the
 * controls. Chart edits reach the preview by walking ipd's controls to its TableLayoutPanel and
 * the Chart inside, and each handler also writes the same setting into template.Diagram. Apply and
 * the query button take values from an options dialog, substitute [paramObject] and
 * [paramNumberOfDecimal] into the SQL, run it and show the rows in the grid. Save serializes the
 * template back to JSON; args[0] is the shared current path, and an empty one means the report has
 * no file yet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using FastColoredTextBoxNS;
using Newtonsoft.Json;
using LormeVan;
using LormeVan.BusinesLogic;
using LormeVan.Components;
using LormeVan.TeltaRex.Modules.StartScreen;

namespace ReportEditor
{
	public partial class FQuickRepDesigner : Form
	{
		/// <summary>
		/// Only args[0] is used, as the path of the current report file. When no arguments are
		/// passed the constructor replaces the array with one null slot so the Create and Open
		/// handlers can assign args[0].
		/// </summary>
		string[] args = null;
		/// <summary>
		/// Gets its empty named tables from AddDataTable; FillDataSet(true) clears their rows.
		/// </summary>
		DataSet dsGlobalData = new DataSet("TeltaRex");
		/// <summary>
		/// The report being edited; null until a file is opened or a Create item is chosen. A null
		/// Diagram means a text report shown in ip, a non-null one means a chart report shown in
		/// ipd.
		/// </summary>
		QuickReports template;
		Chart chart1 = new Chart();
		/// <summary>
		/// Preview panel for text reports; GetData's first-row values go into its labels.
		/// </summary>
		InfoPanel ip = new InfoPanel();
		/// <summary>
		/// Preview panel for chart reports; every chart handler looks for the Chart inside its
		/// TableLayoutPanel.
		/// </summary>
		InfoPanelDiagram ipd = new InfoPanelDiagram();

		/// <summary>
		/// Passed into fStartScreenOptions and read back after it closes; its value replaces
		/// [paramObject] in the SQL.
		/// </summary>
		int objectID = 0;  //текущий выбраный объект
		/// <summary>
		/// Replaces [paramNumberOfDecimal] in the SQL; starts at 2 and is updated from the options
		/// dialog like objectID.
		/// </summary>
		int numberOfDecimal = 2;
        /// <summary>
        /// Open and save dialogs start in this folder, and newly saved reports are always written
        /// into it.
        /// </summary>
        private string dirReports = AppDomain.CurrentDomain.BaseDirectory + "QuickReports";

		/// <summary>
		/// The two SelectedIndexChanged handlers are detached while the combo boxes are bound, so
		/// that binding does not run them. They are attached again before OpenTemplate, so that
		/// setting SelectedValue there updates both the chart and the template.
		/// </summary>
		public FQuickRepDesigner(string[] args)
		{
			this.args = args;
			InitializeComponent();

			cbTypeChart.SelectedIndexChanged -= cbTypeChart_SelectedIndexChanged;
			cbPalette.SelectedIndexChanged -= cbPalette_SelectedIndexChanged;
			// Maps each value's description to its number. Dictionary.Add throws if two values
			// share a description. The numbers are later cast straight to SeriesChartType, so they
			// have to line up with that enum.
			Dictionary<string, int> type = new Dictionary<string, int>();
			foreach (int type1 in Enum.GetValues(typeof(FReportDesigner.SeriesChartTypeTeltaRex)))
				type.Add(((FReportDesigner.SeriesChartTypeTeltaRex)type1).GetDescription(), type1);
			cbTypeChart.DisplayMember = "Key";
			cbTypeChart.ValueMember = "Value";
			// ToList yields KeyValuePair items, which is why DisplayMember is "Key" and
			// ValueMember is "Value".
			cbTypeChart.DataSource = type.ToList();

			Dictionary<string, int> palette = new Dictionary<string, int>();
			foreach (int palette1 in Enum.GetValues(typeof(ChartColorPalette)))
				palette.Add(((ChartColorPalette)palette1).GetDescription(), palette1);
			cbPalette.DisplayMember = "Key";
			cbPalette.ValueMember = "Value";
			cbPalette.DataSource = palette.ToList();

			// GetConnectionString_v2 runs only when a configuration exists; the query methods
			// below read CurrentSettings_v2.ConnectionString.
			if (AppSettings.IsConfigExists())
			{
				AppSettings.GetConnectionString_v2();
			}
			AddDataTable();
			FillDataSet(false);

			cbTypeChart.SelectedIndexChanged += cbTypeChart_SelectedIndexChanged;
			cbPalette.SelectedIndexChanged += cbPalette_SelectedIndexChanged;
			// A path given on the command line is opened at once. Otherwise args[0] stays null,
			// which IsNullOrWhiteSpace treats as unsaved.
			if (args.Length != 0)
			{
				OpenTemplate();
			}
			else this.args = new string[1];
		}

		/// <summary>
		/// With isNewReport false it reads and deserializes args[0]; with true it keeps the
		/// template the Create handler built and skips the file. Read or JSON exceptions are not
		/// caught here, so they reach the caller.
		/// </summary>
		private void OpenTemplate(bool isNewReport = false)
		{
			// Очищается вкладка Содержимое файла
			fctbFileRep.Text = string.Empty;

			if (!isNewReport)
			{
				string textFromFile = System.IO.File.ReadAllText(args[0]);
				template = JsonConvert.DeserializeObject<QuickReports>(textFromFile);
				Text = "Конструктор отчетов. Просматриваемый отчет: " + args[0];
				fctbFileRep.Text = textFromFile;
			}

			// If the file deserializes to null, the controls and panels keep their previous state.
			if (template != null)
			{
				gbCommon.Visible = true;
				tbDisplayName.Text = template.DisplayName;
				tbName.Text = template.Name;
				fctbSQL.Text = template.Query ?? string.Empty;

				if (template.Diagram == null)
				{
					// Text mode: ip goes into the table cell and the diagram group and ipd are
					// hidden.
					ShowHideContols(false, true, false, ip, true);
				}
				else // Если отчет содержит диаграмму, то будет заполнена информация о диаграмме в контролах
				{
					// Chart mode: every stored diagram setting is copied both into the preview
					// chart and into the matching editor control.
					ShowHideContols(true, false, true, ipd, true);
					foreach (Control control in ipd.Controls)
					{
						if (control is TableLayoutPanel)  // Особенность шаблона InfoPanelDiagram - 3 контрола (1 панель с TableLayoutPanel)
						{
							foreach (Control control1 in control.Controls)
							{
								if (control1 is Chart)
								{
									(control1 as Chart).BackColor = Color.FromArgb(template.Diagram.BackColor);
									(control1 as Chart).ChartAreas[0].BackColor = Color.FromArgb(template.Diagram.ChartBackColor);
									// When the stored name does not parse, chartType keeps the
									// enum's zero value. The palette below behaves the same way.
									SeriesChartType chartType;
									Enum.TryParse(template.Diagram.ChartType, out chartType);
									// The legend is shown only for Pie, Doughnut, Pyramid and
									// Funnel. The type handler and BuildDiagram apply the same
									// rule.
									if (chartType != SeriesChartType.Pie
										&& chartType != SeriesChartType.Doughnut
										&& chartType != SeriesChartType.Pyramid
										&& chartType != SeriesChartType.Funnel)
										(control1 as Chart).Series[0].IsVisibleInLegend = false;
									else
										(control1 as Chart).Series[0].IsVisibleInLegend = true;
									(control1 as Chart).Series[0].ChartType = chartType;
									chbEnable3D.Checked = template.Diagram.Enable3D;
									tbValueX.Text = template.Diagram.xValue;
									tbValueY.Text = template.Diagram.yValue;
									ChartColorPalette chartPalette;
									Enum.TryParse(template.Diagram.Palette, out chartPalette);
									(control1 as Chart).Series[0].Palette = chartPalette;
									// The handlers are attached again by now, so these assignments
									// also run cbTypeChart and cbPalette handlers, which write the
									// same values back into template.Diagram.
									cbTypeChart.SelectedValue = (int)chartType;
									cbPalette.SelectedValue = (int)chartPalette;
									// Colours are stored as ARGB integers; FromArgb undoes the
									// ToArgb in the colour handlers. For example, opaque white is
									// stored as -1.
									btnBackColor.SelectedColor = Color.FromArgb(template.Diagram.BackColor);
									btnChartBackColor.SelectedColor = Color.FromArgb(template.Diagram.ChartBackColor);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the selected type to the preview chart and stores its enum name in
		/// template.Diagram.ChartType, where OpenTemplate and BuildDiagram parse it back. The break
		/// stops after the first Chart found.
		/// </summary>
		private void cbTypeChart_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (template == null) return;
			foreach (Control control in ipd.Controls)
			{
				if (control is TableLayoutPanel)  // Особенность шаблона InfoPanelDiagram - 3 контрола (1 панель с TableLayoutPanel)
				{
					foreach (Control control1 in control.Controls)
					{
						if (control1 is Chart)
						{
							(control as TableLayoutPanel).SetRowSpan(control1 as Chart, 2);
							(control1 as Chart).Series[0].ChartType = (SeriesChartType)Convert.ToInt32(cbTypeChart.SelectedValue);
							if ((control1 as Chart).Series[0].ChartType != SeriesChartType.Pie
								&& (control1 as Chart).Series[0].ChartType != SeriesChartType.Doughnut
								&& (control1 as Chart).Series[0].ChartType != SeriesChartType.Pyramid
								&& (control1 as Chart).Series[0].ChartType != SeriesChartType.Funnel)
								(control1 as Chart).Series[0].IsVisibleInLegend = false;
							else
								(control1 as Chart).Series[0].IsVisibleInLegend = true;
							template.Diagram.ChartType = (control1 as Chart).Series[0].ChartType.ToString();
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns 3D on or off in the chart area and stores the flag in template.Diagram.Enable3D.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			foreach (Control control in ipd.Controls)
			{
				if (control is TableLayoutPanel)  // Особенность шаблона InfoPanelDiagram - 3 контрола (1 панель с TableLayoutPanel)
				{
					foreach (Control control1 in control.Controls)
					{
						if (control1 is Chart)
						{
							(control as TableLayoutPanel).SetRowSpan(control1 as Chart, 2);
							(control1 as Chart).ChartAreas[0].Area3DStyle.Enable3D = chbEnable3D.Checked;
							template.Diagram.Enable3D = chbEnable3D.Checked;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the selected palette to the series and stores its enum name in
		/// template.Diagram.Palette.
		/// </summary>
		private void cbPalette_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (template == null) return;
			foreach (Control control in ipd.Controls)
			{
				if (control is TableLayoutPanel)  // Особенность шаблона InfoPanelDiagram - 3 контрола (1 панель с TableLayoutPanel)
				{
					foreach (Control control1 in control.Controls)
					{
						if (control1 is Chart)
						{
							(control as TableLayoutPanel).SetRowSpan(control1 as Chart, 2);
							(control1 as Chart).Series[0].Palette = (ChartColorPalette)Convert.ToInt32(cbPalette.SelectedValue);
							template.Diagram.Palette = (control1 as Chart).Series[0].Palette.ToString();
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gives the empty ipd chart its axis colours, names and a bubble series with five
		/// placeholder points, so the preview has something to show before any query runs. Labels
		/// beside the chart are hidden.
		/// </summary>
		private void FQuickRepDesigner_Load(object sender, EventArgs e)
		{
			foreach (Control control in ipd.Controls)
			{
				if (control is TableLayoutPanel)  // Особенность шаблона InfoPanelDiagram - 3 контрола (1 панель с TableLayoutPanel)
				{
					foreach (Control control1 in control.Controls)
					{
						if (control1 is Chart)
						{
							(control as TableLayoutPanel).SetRowSpan(control1 as Chart, 2);
							control1.Visible = true;
							(control1 as Chart).ChartAreas[0].AxisX.LabelStyle.ForeColor = Color.DarkRed;
							(control1 as Chart).ChartAreas[0].AxisX.LineWidth = 0;
							(control1 as Chart).ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Gainsboro;
							(control1 as Chart).ChartAreas[0].AxisX.TitleForeColor = Color.DarkRed;
							(control1 as Chart).ChartAreas[0].AxisX2.LineColor = Color.Gainsboro;
							(control1 as Chart).ChartAreas[0].AxisY.LineWidth = 0;
							(control1 as Chart).ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gainsboro;
							(control1 as Chart).ChartAreas[0].AxisY.MinorGrid.LineColor = Color.Maroon;
							(control1 as Chart).ChartAreas[0].AxisY2.LineColor = Color.Gainsboro;
							(control1 as Chart).ChartAreas[0].BorderColor = Color.Gainsboro;
							(control1 as Chart).ChartAreas[0].Name = "ChartArea1";
							(control1 as Chart).Dock = DockStyle.Fill;
							(control1 as Chart).Legends[0].Name = "Legend1";
							(control1 as Chart).Name = "chart1";
							(control1 as Chart).Series[0].ChartArea = "ChartArea1";
							(control1 as Chart).Series[0].ChartType = SeriesChartType.Bubble;
							(control1 as Chart).Series[0].Legend = "Legend1";
							(control1 as Chart).Series[0].LegendText = "#VALX #VAL";
							(control1 as Chart).Series[0].Name = "Series1";
							// Each y string holds two comma-separated values. This matches
							// YValuesPerPoint 2 set below for the bubble series: "2,0" gives Y 2
							// and a second value of 0.
							DataPoint point1 = new DataPoint(0.00, "0,0");
							DataPoint point2 = new DataPoint(1.00, "1,0");
							DataPoint point3 = new DataPoint(2.00, "2,0");
							DataPoint point4 = new DataPoint(3.00, "3,0");
							DataPoint point5 = new DataPoint(4.00, "4,0");
							(control1 as Chart).Series[0].Points.Add(point1);
							(control1 as Chart).Series[0].Points.Add(point2);
							(control1 as Chart).Series[0].Points.Add(point3);
							(control1 as Chart).Series[0].Points.Add(point4);
							(control1 as Chart).Series[0].Points.Add(point5);
							(control1 as Chart).Series[0].YValuesPerPoint = 2;
							(control1 as Chart).Text = "chart1";
						}
						else
							if (control1 is Label) control1.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// Adds the given panel to column 2, row 0 of tlpMain. When it is called again with the
		/// other panel, both can sit in that cell, and the visibility flags decide which one shows.
		/// With the default arguments both text editors are writable.
		/// </summary>
		private void ShowHideContols(bool isDiagram, bool isInfoPanel, bool isInfoPanelDiagram, Control control, bool isCommon, bool isReadOnlySQL = false, bool isFileReadOnly = false)
		{
			gbDiagram.Visible = isDiagram;
			ip.Visible = isInfoPanel;
			ipd.Visible = isInfoPanelDiagram;
			tlpMain.Controls.Add(control, 2, 0);
			gbCommon.Visible = isCommon;
			fctbSQL.ReadOnly = isReadOnlySQL;
			fctbFileRep.ReadOnly = isFileReadOnly;
		}

		/// <summary>
		/// Starts an unsaved chart report. The empty args[0] makes Save ask for a file, and
		/// isNewReport true makes OpenTemplate skip reading one.
		/// </summary>
		private void tsmiDiagram_Click(object sender, EventArgs e)
		{
			template = new QuickReports();
			template.Diagram = new Diagram();
			args[0] = string.Empty;
			Text = "Конструктор отчетов. Создание нового отчета";
			OpenTemplate(true);
		}

		/// <summary>
		/// Same as the chart item but Diagram stays null, so OpenTemplate shows the text panel.
		/// </summary>
		private void tsmiText_Click(object sender, EventArgs e)
		{
			template = new QuickReports();
			args[0] = string.Empty;
			Text = "Конструктор отчетов. Создание нового отчета";
			OpenTemplate(true);
		}

		/// <summary>
		/// Runs the query and takes the first row: columns 0 to 3 become the four info strings, and
		/// missing columns give empty strings. For example, a row ("125", "Sales") gives CenterInfo
		/// "125", BottomInfo "Sales" and two empty strings. With zero rows or a logged SqlException
		/// every output keeps its empty or 0 default.
		/// </summary>
		private void GetData(string Query,
			out string CenterInfo,
			out string BottomInfo,
			out string BottomInfo2,
			out string BottomInfo3,
			out int idPictureInfo1)
		{
			CenterInfo = string.Empty;
			BottomInfo = string.Empty;
			BottomInfo2 = string.Empty;
			BottomInfo3 = string.Empty;
			idPictureInfo1 = 0;
			try
			{
				DataTable dt = new DataTable("Quick");
				using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
				{
					cn.Open();

					SqlDataAdapter adapter = new SqlDataAdapter(Query, cn);
					// A CommandTimeout of 0 lets the query run with no time limit.
					adapter.SelectCommand.CommandTimeout = 0;
					adapter.Fill(dt);
				}
				if (dt.Rows.Count == 0)
					return;

				mdgvData.DataSource = dt;
				DataRow row = dt.Rows[0];

				CenterInfo = (row.ItemArray.Length >= 1) ? row.ItemArray[0].ToString() : string.Empty;
				BottomInfo = (row.ItemArray.Length >= 2) ? row.ItemArray[1].ToString() : string.Empty;
				BottomInfo2 = (row.ItemArray.Length >= 3) ? row.ItemArray[2].ToString() : string.Empty;
				BottomInfo3 = (row.ItemArray.Length >= 4) ? row.ItemArray[3].ToString() : string.Empty;

				// A Picture column is parsed as an int; non-numeric text leaves idPictureInfo1 at
				// 0.
				if (dt.Columns.Contains("Picture"))
				{
					int columnIndex = dt.Columns["Picture"].Ordinal;
					int.TryParse(row.ItemArray[columnIndex].ToString(), out idPictureInfo1);
				}
			}
			catch (SqlException ex)
			{
				AppLogs.MessageLog(ex, "Обновление данных в быстрых отчётах");
			}
		}

		/// <summary>
		/// Binds the result to the grid. On SqlException it logs, clears the grid and returns dt as
		/// null, which btnApply_Click checks.
		/// </summary>
		private void GetDataDiagram(string Query, out DataTable dt)
		{
			try
			{
				dt = new DataTable("Quick");
				using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
				{
					cn.Open();

					SqlDataAdapter adapter = new SqlDataAdapter(Query, cn);
					adapter.SelectCommand.CommandTimeout = 0;
					adapter.Fill(dt);

					mdgvData.DataSource = dt;
				}
			}
			catch (SqlException ex)
			{
				AppLogs.MessageLog(ex, "Обновление данных в быстрых отчётах с диаграммой");
				mdgvData.DataSource = null;
				dt = null;
			}
		}

		/// <summary>
		/// Returns the filled table, or null after logging a SqlException; binding that null clears
		/// the grid.
		/// </summary>
		private DataTable GetDataTable(string Query)
		{
			try
			{
				DataTable dt = new DataTable("Quick");
				using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
				{
					cn.Open();

					SqlDataAdapter adapter = new SqlDataAdapter(Query, cn);
					adapter.SelectCommand.CommandTimeout = 0;
					adapter.Fill(dt);

					return dt;
				}
			}
			catch (SqlException ex)
			{
				AppLogs.MessageLog(ex, "Обновление данных в быстрых отчётах с диаграммой");
				return null;
			}
		}

		/// <summary>
		/// Copies the name, display name, SQL and axis columns from the controls into the template.
		/// Type, palette, colours and 3D are already written by their handlers, so calling this
		/// before serializing captures every setting.
		/// </summary>
		private void CreateTemplate()
		{
			template.Name = tbName.Text;
			template.DisplayName = tbDisplayName.Text;
			template.Query = fctbSQL.Text;
			if (template.Diagram != null)
			{
				template.Diagram.xValue = tbValueX.Text;
				template.Diagram.yValue = tbValueY.Text;
			}
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			// An empty or whitespace query stops here with a message and changes nothing.
			if (string.IsNullOrWhiteSpace(fctbSQL.Text))
			{
				MessageBox.Show("Не введен SQL Запрос. Продолжение невозможно", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			else
			{
				CreateTemplate();
				// The JSON is only shown in the file tab; nothing is written to disk until Save.
				string JSON = JsonConvert.SerializeObject(template, Formatting.Indented);
				fctbFileRep.Text = JSON;

				string CenterInfo = string.Empty;
				string BottomInfo = string.Empty;
				string BottomInfo2 = string.Empty;
				string BottomInfo3 = string.Empty;
				int idPictureInfo1 = 0;

				// ObjectID and NumberOfDecimal are read back whatever the dialog returns.
				fStartScreenOptions chooseDialog = new fStartScreenOptions(objectID, numberOfDecimal);
				chooseDialog.ShowDialog();

				objectID = chooseDialog.ObjectID;
				numberOfDecimal = chooseDialog.NumberOfDecimal;
				template.Query = fctbSQL.Text;
				// Substitution is plain, case-sensitive text replacement. With objectID 5, "WHERE
				// ID = [paramObject]" becomes "WHERE ID = 5".
				string Query = template.Query.Replace("[paramObject]", objectID.ToString());
				Query = Query.Replace("[paramNumberOfDecimal]", numberOfDecimal.ToString());

				// The same query runs again in the branch below to fill the preview.
				DataTable dt = GetDataTable(Query);
				mdgvData.DataSource = dt;
				if (template.Diagram == null)
				{
					GetData(Query, out CenterInfo, out BottomInfo, out BottomInfo2, out BottomInfo3, out idPictureInfo1);
					ip.LabelCenterInfo = CenterInfo;
					ip.LabelBottomInfo1 = BottomInfo;
					ip.LabelBottomInfo2 = BottomInfo2;
					ip.LabelBottomInfo3 = BottomInfo3;
					ip.IdPictureInfo1 = idPictureInfo1;
					ip.LabelTopInfo = template.DisplayName;
					ip.Refresh();
				}
				else
				{
					DataTable dt1 = new DataTable();
					GetDataDiagram(Query, out dt1);
					// The chart is rebuilt only when rows came back; otherwise it keeps its
					// earlier data.
					if (dt1 != null && dt1.Rows.Count != 0)
						BuildDiagram(template.Diagram, dt1, ipd);
					ipd.LabelTopInfo = template.DisplayName;
					ipd.Refresh();
				}
				tcMain.SelectedTab = tpGrid;
			}
		}

		/// <summary>
		/// Binds dt to the preview chart by column name, using xValue for X and yValue for Y, and
		/// applies the stored type, palette, colours and 3D flag. Any exception is logged, not
		/// thrown. For example, an xValue that names no column in dt fails at the date check below.
		/// </summary>
		private void BuildDiagram(Diagram Diagram, DataTable dt, InfoPanelDiagram infoPanelDiagram)
		{
			try
			{
				Chart chart = new Chart();

				foreach (Control control in infoPanelDiagram.Controls)
				{
					if (control is TableLayoutPanel)  // Особенность шаблона InfoPanelDiagram - 3 контрола (1 панель с TableLayoutPanel)
					{
						foreach (Control control1 in control.Controls)
						{
							if (control1 is Chart)
							{
								(control as TableLayoutPanel).SetRowSpan(control1 as Chart, 2);
								control1.Visible = true;

								SeriesChartType chartType;
								Enum.TryParse(Diagram.ChartType, out chartType);

								(control1 as Chart).Series[0].Name = Diagram.LegendText;
								(control1 as Chart).Series[0].ChartType = chartType;
								if (chartType != SeriesChartType.Pie
									&& chartType != SeriesChartType.Doughnut
									&& chartType != SeriesChartType.Pyramid
									&& chartType != SeriesChartType.Funnel)
									(control1 as Chart).Series[0].IsVisibleInLegend = false;
								else
									(control1 as Chart).Series[0].IsVisibleInLegend = true;
								(control1 as Chart).Series[0].XValueMember = Diagram.xValue;
								(control1 as Chart).Series[0].YValueMembers = Diagram.yValue;
								(control1 as Chart).Series[0].LegendText = Diagram.LegendText;
								(control1 as Chart).Series[0].Label = string.Empty;
								(control1 as Chart).Series[0].ToolTip = Diagram.LabelText;
								ChartColorPalette series;
								Enum.TryParse(Diagram.Palette, out series);
								(control1 as Chart).Series[0].Palette = series;
								(control1 as Chart).Series[0]["AreaLabelStyle"] = "Disabled";
								(control1 as Chart).Series[0]["PieLabelStyle"] = "Disabled";
								// Only the first row's X cell decides whether the X values are
								// treated as dates.
								if (dt.Rows[0][Diagram.xValue].GetType() == typeof(DateTime)) (control1 as Chart).Series[0].XValueType = ChartValueType.Date;
								(control1 as Chart).ChartAreas[0].AxisX.Interval = 1;
								(control1 as Chart).ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto;
								(control1 as Chart).ChartAreas[0].AxisX.LabelStyle.Angle = -75;
								(control1 as Chart).ChartAreas[0].AxisX.IsMarginVisible = false;
								(control1 as Chart).ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Gainsboro;
								(control1 as Chart).ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gainsboro;
								(control1 as Chart).ChartAreas[0].AxisY.IsMarginVisible = false;
								(control1 as Chart).BackColor = Color.FromArgb(Diagram.BackColor);
								(control1 as Chart).ChartAreas[0].BackColor = Color.FromArgb(Diagram.ChartBackColor);
								(control1 as Chart).ChartAreas[0].Area3DStyle.Enable3D = Diagram.Enable3D;
								(control1 as Chart).DataSource = dt;
							}
							else
								if (control1 is Label) control1.Visible = false;
						}
					}
				}
				infoPanelDiagram.ChartInfo = chart;
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
			}
		}

		/// <summary>
		/// Creates the named tables empty; only HotKeys gets columns, an int ID and three string
		/// columns.
		/// </summary>
		private void AddDataTable()
		{
			dsGlobalData.Tables.Add("Configuration");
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

		/// <summary>
		/// On reload, every table except the one named after ECodeDataType.PropertiesTypes is
		/// cleared and users are fetched again. Configuration and objects are loaded on each call.
		/// </summary>
		private void FillDataSet(bool reload)
		{
			if (reload)
			{
				foreach (DataTable dataTable in dsGlobalData.Tables)
				{
					if (dataTable.TableName == ECodeDataType.PropertiesTypes.ToString())
						continue;
					dataTable.Rows.Clear();
				}
				User_v3.GetUsers();
			}

			Configuration_v2.GetAll();
			Object_v3.GetObjects();
			// When no user is active, a placeholder user with ID 1 is set.
			if (CurrentSettings_v2.ActiveUser == null) CurrentSettings_v2.ActiveUser = new User_v3() { ID = 1 };
		}

		/// <summary>
		/// A cancelled dialog leaves the current report untouched. Otherwise the chosen path
		/// becomes args[0] and OpenTemplate reads it.
		/// </summary>
		private void tsbOpenRep_Click(object sender, EventArgs e)
		{
			OpenFileDialog OD = new OpenFileDialog();
			OD.Filter = "Файлы отчетов | *.json";
			OD.InitialDirectory = dirReports;
			if (OD.ShowDialog() != DialogResult.OK)
				return;
			args[0] = OD.FileName;

			OpenTemplate(false);
		}

		/// <summary>
		/// Runs the SQL with substituted parameters into the grid only, without touching the
		/// preview. The button lives in gbCommon, which becomes visible only after OpenTemplate has
		/// a template.
		/// </summary>
		private void btnQueryApply_Click(object sender, EventArgs e)
		{
			fStartScreenOptions chooseDialog = new fStartScreenOptions(objectID, numberOfDecimal);
			chooseDialog.ShowDialog();

			objectID = chooseDialog.ObjectID;
			numberOfDecimal = chooseDialog.NumberOfDecimal;

			template.Query = fctbSQL.Text;
			string Query = template.Query.Replace("[paramObject]", objectID.ToString());
			Query = Query.Replace("[paramNumberOfDecimal]", numberOfDecimal.ToString());

			DataTable dt = GetDataTable(Query);
			mdgvData.DataSource = dt;
			tcMain.SelectedTab = tpGrid;
		}

		/// <summary>
		/// An existing path is overwritten without asking. An unsaved report prompts for a name,
		/// and the file tab then shows the JSON that was written.
		/// </summary>
		private void tsbSaveRep_Click(object sender, EventArgs e)
		{
			if (template == null) return;
			CreateTemplate();
			string JSON = JsonConvert.SerializeObject(template, Formatting.Indented);

			if (string.IsNullOrWhiteSpace(args[0]))
			{
				SaveFileDialog SD = new SaveFileDialog();
				SD.Filter = "Файлы отчетов | *.json";
				SD.InitialDirectory = dirReports;
				if (SD.ShowDialog() != DialogResult.OK)
					return;

				System.IO.FileInfo fi = new System.IO.FileInfo(SD.FileName);
                System.IO.DirectoryInfo reportPath = new System.IO.DirectoryInfo(dirReports);

                // The directories are compared as full-path strings.
                if (fi.Directory.FullName != reportPath.FullName)
				{
                    AppLogs.MessageLog("Выбранный путь отличается от пути фронт-отчетов, файл будет сохранен в папке по умолчанию", ELogStatus.Information, true);
				}

                // Whatever folder was chosen, only the file name is kept. For example,
                // C:\Temp\a.json is saved as a.json inside dirReports.
                args[0] = dirReports + "\\" + fi.Name;
            }

			System.IO.File.WriteAllText(args[0], JSON);
			fctbFileRep.Text = JSON;
		}

		/// <summary>
		/// Sets the whole chart's background and stores the colour as ARGB in
		/// template.Diagram.BackColor.
		/// </summary>
		private void btnBackColor_SelectedColorChanged(object sender, Krypton.Toolkit.ColorEventArgs e)
		{
			Color clr = (sender as Krypton.Toolkit.KryptonColorButton).SelectedColor;
			foreach (Control control in ipd.Controls)
			{
				if (control is TableLayoutPanel)  // Особенность шаблона InfoPanelDiagram - 3 контрола (1 панель с TableLayoutPanel)
				{
					foreach (Control control1 in control.Controls)
					{
						if (control1 is Chart)
						{
							(control as TableLayoutPanel).SetRowSpan(control1 as Chart, 2);
							(control1 as Chart).BackColor = clr;
							template.Diagram.BackColor = clr.ToArgb();
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets only the chart area's background and stores it in template.Diagram.ChartBackColor.
		/// </summary>
		private void btnChartBackColor_SelectedColorChanged(object sender, Krypton.Toolkit.ColorEventArgs e)
		{
			Color clr = (sender as Krypton.Toolkit.KryptonColorButton).SelectedColor;
			foreach (Control control in ipd.Controls)
			{
				if (control is TableLayoutPanel)  // Особенность шаблона InfoPanelDiagram - 3 контрола (1 панель с TableLayoutPanel)
				{
					foreach (Control control1 in control.Controls)
					{
						if (control1 is Chart)
						{
							(control as TableLayoutPanel).SetRowSpan(control1 as Chart, 2);
							(control1 as Chart).ChartAreas[0].BackColor = clr;
							template.Diagram.ChartBackColor = clr.ToArgb();
							break;
						}
					}
				}
			}
		}
	}
}
