/*
 * Shows a report's data table in a grid and builds a totals side panel and an optional chart
 * around it. The constructor binds the first table of the incoming DataSet to one BindingSource,
 * which feeds the grid, the chart and every total. It then applies the template's column formats
 * and builds the column menu. Load adds the total labels and either configures the chart or
 * collapses its row. Search text and the header autofilters narrow that source, and
 * DataBindingComplete recalculates the totals each time. The flags IsImageData and IsGoodData are
 * set while columns are formatted and are read later, so BuildFormatColumns must run before Load
 * and LoadImage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Drawing;

using LormeVan.BusinesLogic;
using LormeVan.UI;
using LormeVan.UI.Components;
using FastReport;
using FastReport.Data;
using FastReport.Table;

using ClosedXML.Excel;
using LormeVan.BusinesLogic.LabelManager;
using Krypton.Toolkit;
using LormeVan.TeltaRex.FormsInformation;
using MethodsReports = LormeVan.UI.Reports.MethodsReports;

namespace LormeVan
{
	public partial class FReportPreview : TeltaRexForm
	{
		#region Объявление переменных
		/// <summary>
		/// Report file name given to the constructor. It is passed to the filter dialog and,
		/// prefixed with the base directory's Reports folder, to the report designer.
		/// </summary>
		private string ReportFile
		{
			get;
			set;
		}
		/// <summary>
		/// Reference to the grid's alternating-row style, captured right after InitializeComponent.
		/// The column menu restores it and compares against it by reference to tell whether
		/// alternating colours are on.
		/// </summary>
		private DataGridViewCellStyle dgvStyle;
		/// <summary>
		/// First table of the incoming DataSet. Refresh re-fills it through a ref argument and then
		/// rebinds it.
		/// </summary>
		private DataTable dtReport;
		/// <summary>
		/// The DataSet's "ReportFilter" table, looked up by name, so it is null when the DataSet
		/// has none. It is copied into the data sent to table printing.
		/// </summary>
		private DataTable dtFilter;
		/// <summary>
		/// Set by BuildFormatColumns when the grid has an "ImageData" column. Together with
		/// IsGoodData it decides whether LoadImage fetches a picture.
		/// </summary>
		private bool IsImageData;
		/// <summary>
		/// Set by BuildFormatColumns when a "GoodID" or "AttributeID" column exists. Load uses it
		/// to show or hide the price-tag print item.
		/// </summary>
		private bool IsGoodData;
		/// <summary>
		/// Column menu rebuilt by BuildFormatColumns. It holds a "SumColumn" item, a separator, and
		/// one item per grid column, each named after that column so click handlers can find it.
		/// </summary>
		private ContextMenuStrip cmsVisibleColumnDataGridView;
		private Labels labels = new Labels();
		/// <summary>
		/// Query text copied from the filter dialog's result. tsmiRefresh_Click re-executes it.
		/// </summary>
		public string FinalQuery
		{
			get;
			set;
		}

		/// <summary>
		/// Single binding source behind the grid, the chart and every total. Its Filter carries the
		/// search expression, and its position change drives the preview image.
		/// </summary>
		private BindingSource bsReport = new BindingSource();
		/// <summary>
		/// Template that supplies column layout, total flags, sorting permission and chart
		/// settings. It is replaced when the filter dialog returns a new one.
		/// </summary>
		private Template templateReport;
		/// <summary>
		/// Данные для диаграммы
		/// </summary>
		public Diagram Diagram;
		/// <summary>
		/// Passed to Reporting.PreviewReports when the table is printed.
		/// </summary>
		public string objName = string.Empty;  //Имя объекта Отчета
		/// <summary>
		/// Host window. It is cast to FMain_v2 to open new pages, and EditDoc and CreateDocCopy
		/// only show their forms when it is non-null.
		/// </summary>
		private Form mainForm;                   //Главное окно


		/// <summary>
		/// Set to false while kcmColumnProp_Opening loads the current values into the colour
		/// pickers and the checkbox. This keeps their change handlers from writing those same
		/// values back to the grid.
		/// </summary>
		bool isChangeColumn = true;    //Для индикатора изменения установки свойств

		#endregion

		#region Конструктор
		/// <summary>
		/// The data is stored and bound before InitializeComponent creates the controls. The grid
		/// then gets its DataSource, which generates columns from dtReport. BuildFormatColumns
		/// matches those columns by name, so it must come last. dsReport needs at least one table.
		/// </summary>
		public FReportPreview(Template templateReport, DataSet dsReport, string ReportFile, Form mainForm = null)
		{
			ShowWaitForm();

			this.templateReport = templateReport;
			this.dtReport = dsReport.Tables[0];
			this.dtFilter = dsReport.Tables["ReportFilter"];
			this.mainForm = mainForm;
			this.ReportFile = ReportFile;
			this.bsReport.DataSource = dtReport;
			// The column menu is created in code rather than the designer. Its Opening handler
			// syncs the check marks with column visibility each time it opens.
			cmsVisibleColumnDataGridView = new System.Windows.Forms.ContextMenuStrip();
			cmsVisibleColumnDataGridView.Opening += cmsVisibleColumnDataGridView_Opening;		

			InitializeComponent();
			// Lets the form see key presses before the focused control does.
			KeyPreview = true;
			//
			// Настройка формата отображения данных в таблице
			//
			dgvReport.RowTemplate.DefaultCellStyle.Format = "";
			dgvReport.DataSource = bsReport;

			// Store the reference, not a copy, so the identity check in kcmColumnProp_Opening
			// works.
			dgvStyle = dgvReport.AlternatingRowsDefaultCellStyle;

			//
			// Создаем формат отображения столбов на основании шаблона отчета
			//
			BuildFormatColumns();
		}

		#endregion

		#region Обработчики формы
		private void FReportPreview_Load(object sender, EventArgs e)
		{
			// Gives the form its own Icon instance instead of sharing the one loaded from
			// resources.
			Icon = (Icon)Icon.Clone();

			// IsGoodData was already computed by BuildFormatColumns in the constructor.
			tsmiPrintPriceTagDefault.Visible = IsGoodData;

			// Subscribed here rather than in the constructor. From now on, every change of current
			// row reloads the preview image.
			this.bsReport.PositionChanged += new EventHandler(bsReport_PositionChanged);

			LoadImage();

			//
			//Добавим итоги
			//
			pTotal.Controls.Clear();
			// Adds a divider and a sum label for each template column marked as a total that
			// exists in the data.
			BuildTotalPanel_v2();

			// Строки
			AddLabel(DockStyle.Top);
			// The name "lblRowCount" lets UpdateTotal recognise this label and rewrite it with the
			// row count instead of a column sum.
			AddLabel("Строк", this.bsReport.Count, DockStyle.Top, "lblRowCount");

			if (templateReport.TemplateDiagram != null)
			{
				//Получение данных для Диограмы
				BuildDiagram();
			}
			else
			{
				// Without a chart, the grid and the right panel span both table rows and the chart
				// panel is hidden.
				tlpFilter.SetRowSpan(dgvReport, 2);
				tlpFilter.SetRowSpan(pFilter, 2);

				panel1.Visible = false;
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Adds the Win32 extended style WS_EX_COMPOSITED. It makes Windows double-buffer
				// painting of the form and all its child controls, which reduces flicker when the
				// grid, totals and chart redraw.
				cp.ExStyle |= 0x02000000;
				return cp;
			}
		}

		private void cmsVisibleColumnDataGridView_Click(object sender, EventArgs e)
		{
			// Menu items carry the column's Name (set in BuildFormatColumns), so the sender's Name
			// picks the grid column. The branches simply invert Visible.
			DataGridViewColumn col = dgvReport.Columns[(sender as ToolStripMenuItem).Name];
			if (!col.Visible)
			{
				col.Visible = true;
				return;
			}
			col.Visible = false;
		}

		private void cmsVisibleColumnDataGridViewSumColumn_Click(object sender, EventArgs e)
		{
			// Stops on an empty grid, since CurrentCell would then be null. Each click appends
			// another divider and sum label at the bottom of the panel.
			if (dgvReport.Rows.Count == 0) return;
			DataGridViewColumn col = dgvReport.Columns[dgvReport.CurrentCell.ColumnIndex];
			AddLabel(DockStyle.Bottom);
			AddLabel(col.HeaderText, CalcTotalColumn(col.Name), DockStyle.Bottom);
		}

		private void cmsVisibleColumnDataGridView_Opening(object sender, CancelEventArgs e)
		{
			foreach (var item in cmsVisibleColumnDataGridView.Items)
			{
				// Items.Add("-") in BuildFormatColumns yields a ToolStripSeparator, so this skips
				// it.
				if (item is ToolStripSeparator) continue;
				// Column items get a check mark that mirrors visibility. Any other item stays
				// visible only if it is the "SumColumn" item.
				if (dgvReport.Columns.Contains(((ToolStripMenuItem)item).Name))
					((ToolStripMenuItem)item).Checked = dgvReport.Columns[((ToolStripMenuItem)item).Name].Visible;
				else
					((ToolStripMenuItem)item).Visible = ((ToolStripMenuItem)item).Name == "SumColumn";
			}
		}

		private void dgvReport_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
		}
		#endregion

		#region Обработчики на меню

		/// <summary>
		/// Builds an OR of LIKE tests over every grid column, each converted to text. For example,
		/// with columns Name and Qty and input "a'b", the filter is: Convert([Name], System.String)
		/// LIKE '%a''b%' OR Convert([Qty], System.String) LIKE '%a''b%'. Whitespace-only input
		/// clears the filter. Totals are recomputed afterwards because they sum the filtered rows.
		/// </summary>
		private void tstbSearch_TextChanged(object sender, EventArgs e)
		{
			string StringFilter = "";
			if (string.IsNullOrWhiteSpace(tstbSearch.Text))
			{
				FilterBuilder(StringFilter);
				UpdateTotal();
				return;
			}
			string searchValue = EscapeLikeValue(tstbSearch.Text);
			foreach (DataGridViewColumn col in dgvReport.Columns)
			{
				if (StringFilter == "") StringFilter = $"Convert([{col.Name}], System.String) LIKE '%{searchValue}%'";
				else StringFilter = $"{StringFilter} OR Convert([{col.Name}], System.String) LIKE '%{searchValue}%'";
			}
			FilterBuilder(StringFilter);
			UpdateTotal();
		}

		/// <summary>
		/// Экранирование значения для выражения LIKE фильтра
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			// In DataColumn expression LIKE patterns, '%' and '*' are wildcards and brackets are
			// the escape syntax. These characters are therefore wrapped as "[x]", and a quote is
			// doubled to stay inside the string literal. For example, "50%" becomes "50[%]" and
			// "O'Neil" becomes "O''Neil".
			var sb = new StringBuilder(value.Length);
			foreach (char ch in value)
			{
				switch (ch)
				{
					case '[':
					case ']':
					case '%':
					case '*':
						sb.Append('[').Append(ch).Append(']');
						break;
					case '\'':
						sb.Append("''");
						break;
					default:
						sb.Append(ch);
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Sets the expression on bsReport; an empty string removes filtering. If the expression is
		/// rejected, the exception is only logged at information level and not rethrown.
		/// </summary>
		public void FilterBuilder(string SearchText)
		{
			try
			{
				string filter = "";
				if (SearchText != "")
				{
					filter = $"{SearchText}";
				}
				bsReport.Filter = filter;
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Фильтрация в отчетё", ELogStatus.Information);
			}
		}

		/// <summary>
		/// The filter dialog can end three ways. It can open the report designer as a page in the
		/// host, show a FastReport preview page, or return new data that this form rebinds and
		/// re-formats. Cancelling leaves the current data untouched.
		/// </summary>
		private void tsmiOpenFilter_Click(object sender, EventArgs e)
		{
			using (FReportFilters f = new FReportFilters(ReportFile))
			{
				if (f.ShowDialog() != DialogResult.OK) return;

				if (f.isReportDesigner)
				{
					// Full path of the report file under the application's Reports folder.
					var p = new string[] { AppDomain.CurrentDomain.BaseDirectory + "Reports\\" + ReportFile };
					var newForm = new FReportDesigner_v2(p, mainForm) { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill, Text = Text, Visible = true };

					((FMain_v2)mainForm).ShowPage(newForm);
					return;
				}
				else
				{				
					FinalQuery = f.FinalQuery;
					templateReport = f.template;

					string rFiles = ReportFile;

					// If a template not yet marked as FastReports has a FastReportsName, it
					// switches to FastReports and uses that name as the file to render.
					if(!templateReport.IsFastReports)
					{
						templateReport.IsFastReports = !string.IsNullOrWhiteSpace(templateReport.FastReportsName);
						rFiles = string.IsNullOrWhiteSpace(templateReport.FastReportsName) ? ReportFile : templateReport.FastReportsName;
					}
					if (templateReport.IsFastReports)
					{
						// With no table or no rows the user gets a message and the current grid
						// keeps its data.
						if (f.dsReport.Tables.Count == 0 || f.dsReport.Tables[0].Rows.Count == 0)
						{
							AppLogs.MessageLog("Нет данных для формирования отчёта. При использовании фильтров, пробуйте указать другие значения.", ELogStatus.Information, true);
							return;
						}

						Report rp = new Report();
						// ShowReport fills rp from the dataset; when it returns false nothing is
						// opened.
						if (!Reporting.ShowReport(rFiles, f.dsReport, rp, f.IsDesigner)) return;

						FPreviewFastReport newForm = new FPreviewFastReport(rp, f.IsDesigner) { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill, Text = Text, Visible = true };
						((FMain_v2)mainForm).ShowPage(newForm);							

						return;
					}

					// Задаем источник данных согласно результатам фильтра
					this.bsReport.DataSource = f.dsReport?.Tables[0];
					dtFilter = f.dsReport?.Tables["ReportFilter"];
				}
			}
			//
			// Создаем формат отображения столбов на основании шаблона отчета
			//
			pTotal.Controls.Clear();
			// Re-applies the template to the new columns and rebuilds the column menu and the
			// image/good flags.
			BuildFormatColumns();

			// Обновим значения для диаграмы
			if (templateReport.TemplateDiagram != null)
			{
				BuildDiagram();
			}
			else
			{
				tlpFilter.SetRowSpan(dgvReport, 2);
				tlpFilter.SetRowSpan(pFilter, 2);

				panel1.Visible = false;
			}
			//
			//Добавим итоги
			//
			pTotal.Controls.Clear();
			BuildTotalPanel_v2();

			// Строки
			AddLabel(DockStyle.Top);
			AddLabel("Строк", this.bsReport.Count, DockStyle.Top, "lblRowCount");
		}

		private void tsmiExportXML_Click(object sender, EventArgs e)
		{
			try
			{
				// FilterIndex is 1-based, so 1 preselects the XML entry of the dialog's filter
				// list.
				sfdExport.FilterIndex = 1;
				if (sfdExport.ShowDialog() != DialogResult.OK) return;

				((DataTable)bsReport.DataSource).WriteXml(sfdExport.FileName);
				AppLogs.MessageLog("Отчет успешно экспортирован.", ELogStatus.Information, true);
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Возникла проблема при формировании экспорта. Пожалуйста обратитесь к специалисту.", ELogStatus.Warning, true, true);
			}
		}

		private void tsmiExportCSV_Click(object sender, EventArgs e)
		{
		}

		private void FReportPreview_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Produces a 2-pixel dark grey divider. The height, colour and border set in the
		/// initializer are overwritten just below.
		/// </summary>
		private void AddLabel(DockStyle dock)
		{
			var lbl = new Label()
			{
				AutoSize = false,
				Height = 30,
				BackColor = Color.WhiteSmoke,
				BorderStyle = BorderStyle.FixedSingle,
				Dock = dock,
				Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((204))),
				Location = new Point(3, 3),
				Margin = new Padding(3, 3, 3, 0),
				TextAlign = ContentAlignment.MiddleRight
			};

			lbl.Height = 2;
			lbl.BackColor = Color.DarkGray;
			lbl.BorderStyle = BorderStyle.None;
			pTotal.Controls.Add(lbl);
		}

		/// <summary>
		/// The header goes into ExtraText and the value into Text; a null total prints as an empty
		/// string. Tag keeps the header text, which UpdateTotal uses to find the column to re-sum.
		/// </summary>
		private void AddLabel(string headerText, decimal? totalSumRow, DockStyle dock, string labelName = "")
		{
			KryptonLabel lbl = new KryptonLabel
			{
				AutoSize = false,
				Height = 30,
				BackColor = Color.WhiteSmoke,
				Dock = dock,
				Location = new Point(3, 3),
				Margin = new Padding(3, 3, 3, 0),
				Tag = headerText,
				LabelStyle = Krypton.Toolkit.LabelStyle.NormalControl,
			};
			lbl.StateCommon.ShortText.TextH = PaletteRelativeAlign.Far;
			lbl.StateCommon.ShortText.TextV = PaletteRelativeAlign.Far;
			lbl.StateCommon.LongText.Font = new Font("Verdana", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((204)));
			lbl.StateCommon.ShortText.Font = new Font("Verdana", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((204)));
			lbl.TabIndex = 0;
			lbl.Values.ExtraText = headerText ?? "";
			lbl.Values.Text = $"{totalSumRow}";

			if (!string.IsNullOrWhiteSpace(labelName)) lbl.Name = labelName;

			pTotal.Controls.Add(lbl);
		}

		private void AddLabelFilter(string headerText, string value)
		{
			var lbl = new Label()
			{
				AutoSize = false,
				Height = 30,
				BackColor = Color.WhiteSmoke,
				BorderStyle = BorderStyle.FixedSingle,
				Dock = DockStyle.Bottom,
				Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((204))),
				Location = new Point(3, 3),
				Margin = new Padding(3, 3, 3, 0),
				TextAlign = ContentAlignment.MiddleRight,
				Text = headerText + '\n' + value,
				Tag = headerText
			};
			pTotal.Controls.Add(lbl);
		}

		/// <summary>
		/// Метод перерасчета итогов
		/// </summary>
		private void UpdateTotal()
		{
			// Without template columns nothing is refreshed, not even the row-count label.
			if (templateReport.Columns == null) return;
			// Lazy query. Count() and FirstOrDefault below re-enumerate the template's columns for
			// each label.
			IEnumerable<ColumnsProperties> cp = templateReport.Columns.Where<ColumnsProperties>(x => x.IsTotal);

			//
			// Циклом пробегаем и дополняем результаты согласно таблице текущих значений расчета
			//
			foreach (var panel in tlpRight.Controls)
			{
				// Only panels inside tlpRight are scanned, which in the designer is pTotal; the
				// preview PictureBox is skipped.
				if (!(panel is Panel p)) continue;

				foreach (var lbl in ((Panel)panel).Controls)
				{
					if (lbl is KryptonLabel kryptonLabel)
					{
						if (kryptonLabel.Name == "lblRowCount")
						{
							// The row-count label is recognised by its name, and its text is
							// rebuilt from the filtered row count.
							kryptonLabel.Text = $"Строк\n{bsReport.Count}";
						}
						else
						{
							// Sum labels are refreshed only when the template has at least one
							// total column.
							if (cp != null)
							if (cp.Count() > 0)
							{
								string columnName = string.Empty;

								// Находим наименование столбца
								ColumnsProperties t = cp.FirstOrDefault<ColumnsProperties>(x => x.HeaderText == kryptonLabel.Tag.ToString());
								if (t == null)
								{
									DataGridViewColumn c = dgvReport.Columns[kryptonLabel.Tag.ToString()];
									if (c == null) continue;

									columnName = c.Name;
								}
								else
								{
									columnName = t.Name;
								}

								kryptonLabel.Values.ExtraText = $"{kryptonLabel.Tag}";
								kryptonLabel.Values.Text = $"{CalcTotalColumn(columnName)}";
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Метод расчета итога по столбцу
		/// </summary>
		private decimal CalcTotalColumn(string ColumnName)
		{
			decimal TotalValue = 0;
			foreach (DataRowView drv in bsReport)
			{
				decimal value;

				if (decimal.TryParse(drv[ColumnName].ToString(), out value)) TotalValue += value;
			}

			return Math.Round(TotalValue, 3);
		}

		/// <summary>
		/// Создание диаграммы по отчету
		/// </summary>
		private void BuildDiagram()
		{
			try
			{
				System.Windows.Forms.DataVisualization.Charting.SeriesChartType chartType;
				// If the template's chart type name fails to parse, the out value is the enum's
				// zero value and that type is used.
				Enum.TryParse(templateReport.TemplateDiagram.ChartType, out chartType);

				chart1.Series[0].ChartType = chartType;

				// Only slice-style charts, where each point is a category, show the series in the
				// legend.
				if (chartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie ||
					chartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Doughnut ||
					chartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pyramid ||
					chartType == System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Funnel)
				{
					chart1.Series[0].IsVisibleInLegend = true;
				}
				else
				{
					chart1.Series[0].IsVisibleInLegend = false;
				}

				// X and Y are bound by column name from the template and are read when DataSource
				// is assigned at the end.
				chart1.Series[0].XValueMember = templateReport.TemplateDiagram.xValue;
				chart1.Series[0].YValueMembers = templateReport.TemplateDiagram.yValue;

				chart1.Series[0].Label = "";
				chart1.Series[0].ToolTip = templateReport.TemplateDiagram.LabelText;

				chart1.Series[0].LegendText = templateReport.TemplateDiagram.LegendText;
				chart1.Series[0].LegendText = templateReport.TemplateDiagram.LegendText;

				string ss = chart1.Series[0].Name;

				System.Windows.Forms.DataVisualization.Charting.ChartColorPalette nPalette;
				Enum.TryParse(templateReport.TemplateDiagram.Palette, out nPalette);
				chart1.Series[0].Palette = nPalette;

				// Turns off point labels on area and pie-style charts; the template's label text
				// is used as a tooltip instead.
				chart1.Series[0]["AreaLabelStyle"] = "Disabled"; // "Inside" "Disabled" "Outside"
				chart1.Series[0]["PieLabelStyle"] = "Disabled";

				// An interval of 1 labels every X category. The -75° angle keeps long category
				// names from overlapping.
				chart1.ChartAreas[0].AxisX.Interval = 1;
				chart1.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
				chart1.ChartAreas[0].AxisX.LabelStyle.Angle = -75;
				chart1.ChartAreas[0].AxisX.IsMarginVisible = false;
				chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Gainsboro;
				chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gainsboro;
				chart1.ChartAreas[0].AxisY.IsMarginVisible = false;

				// Colours are stored in the template as ARGB integers.
				chart1.BackColor = Color.FromArgb(templateReport.TemplateDiagram.BackColor);
				chart1.ChartAreas[0].BackColor = Color.FromArgb(templateReport.TemplateDiagram.ChartBackColor);

				chart1.ChartAreas[0].Area3DStyle.Enable3D = templateReport.TemplateDiagram.Enable3D;
				chart1.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;

				// Обновим данные
				chart1.DataSource = bsReport;
			}
			catch (Exception ex)
			{
				// On any failure the exception is only logged, and the chart keeps whatever
				// settings were applied before it.
				AppLogs.MessageLog(ex, "", ELogStatus.Information);
			}
		}

		/// <summary>
		/// Метод создания формата столбцов на основании шаблона
		/// </summary>
		private FontStyle GetFontStyle(ColumnsProperties col)
		{
			return  (FontStyle)(Convert.ToInt32(col.IsBold)   * Convert.ToInt32(FontStyle.Bold) +
								Convert.ToInt32(col.IsItalic) * Convert.ToInt32(FontStyle.Italic) +
								Convert.ToInt32(col.IsUnderLine) * Convert.ToInt32(FontStyle.Underline) +
								Convert.ToInt32(col.IsStrikeOut) * Convert.ToInt32(FontStyle.Strikeout));
		}

		/// <summary>
		/// Applies the template to grid columns with the same name. It wraps every header in an
		/// autofilter cell, sets the image and good flags from the column names, and rebuilds the
		/// column menu. It is called after each rebinding because new columns lose all of this.
		/// </summary>
		private void BuildFormatColumns()
		{		
			cmsVisibleColumnDataGridView.Items.Clear();

			// Reset first so flags from a previous data set do not survive a rebind.
			IsImageData = false;
			IsGoodData = false;
			if (templateReport.Columns != null)
			{
				foreach (ColumnsProperties cp in templateReport.Columns)
				{
					foreach (DataGridViewColumn col in dgvReport.Columns)
					{
						if (col.Name == cp.Name)
						{
							col.HeaderText = cp.HeaderText;
							col.Visible = !cp.IsHide;

							DataGridViewCellStyle nCellColumns = new DataGridViewCellStyle();
							nCellColumns.Format = cp.Format;
							nCellColumns.Alignment = (DataGridViewContentAlignment)cp.Alignment;

							Font myFont = dgvReport.DefaultCellStyle.Font;
							
							
							float FontSize = myFont.Size;
							// A template value of 0 means "not set" for font size and both
							// colours. A colour whose ARGB value is 0 therefore cannot be chosen
							// here.
							if (cp.FontSize != 0)
								FontSize = (float)cp.FontSize;

							if (cp.FontColor != 0)
								nCellColumns.ForeColor = Color.FromArgb(cp.FontColor);
							if (cp.BackColor != 0)
								nCellColumns.BackColor = Color.FromArgb(cp.BackColor);

							nCellColumns.Font = new Font(myFont.FontFamily.Name, FontSize, GetFontStyle(cp));

							// A fresh style replaces the column's previous one. Colours set
							// through the column menu are lost on the next rebuild.
							dgvReport.Columns[cp.Name].DefaultCellStyle = nCellColumns;
						}
					}
				}
			}

			// Добавим столбцы для меню столбца
			#region Строим меню для столбцов
			cmsVisibleColumnDataGridView.Items.Add("SumColumn").Name = "SumColumn";
			cmsVisibleColumnDataGridView.Items["SumColumn"].Font = new Font("Verdana", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((204)));
			cmsVisibleColumnDataGridView.Items["SumColumn"].Click += new EventHandler(cmsVisibleColumnDataGridViewSumColumn_Click);
			cmsVisibleColumnDataGridView.Items["SumColumn"].Text = "Суммировать";

			// Добавим пункты
			cmsVisibleColumnDataGridView.Items.Add("-");

			foreach (DataGridViewColumn col in dgvReport.Columns)
			{
				// The existing header cell is passed in, and the autofilter cell takes its place.
				// Sorting by header click is allowed unless the template sets NoSorting.
				col.HeaderCell = new DataGridViewAutoFilter.DataGridViewAutoFilterColumnHeaderCell(col.HeaderCell);
				((DataGridViewAutoFilter.DataGridViewAutoFilterColumnHeaderCell)col.HeaderCell).AutomaticSortingEnabled = !templateReport.NoSorting;

				switch (col.Name)
				{
					case "ImageData":
						IsImageData = true;
						// Gives the preview row of the right panel a fixed height; the designer
						// leaves it at 0 so the image box is hidden by default.
						tlpRight.RowStyles[1].Height = 172;
						break;
					case "GoodID":
						IsGoodData = true;
						break;
					case "AttributeID":
						IsGoodData = true;
						break;
					default:
						break;
				}

				cmsVisibleColumnDataGridView.Items.Add(col.Name).Name = col.Name;
				cmsVisibleColumnDataGridView.Items[col.Name].Click += new EventHandler(cmsVisibleColumnDataGridView_Click);
				cmsVisibleColumnDataGridView.Items[col.Name].Text = col.HeaderText;
			}
			#endregion
		}

		/// <summary>
		/// Adds a divider and a sum label for each template column flagged IsTotal. Columns the
		/// current table lacks are skipped, so a template written for other data adds no empty
		/// totals.
		/// </summary>
		private void BuildTotalPanel_v2()
		{
			if (templateReport.Columns == null) return;

			foreach (ColumnsProperties cp in templateReport.Columns)
			{
				if (!((DataTable)bsReport.DataSource).Columns.Contains(cp.Name)) continue;
				if (!cp.IsTotal) continue;

				AddLabel(DockStyle.Top);
				AddLabel(cp.HeaderText, CalcTotalColumn(cp.Name), DockStyle.Top);
			}
		}

		private void tsmiRefresh_Click(object sender, EventArgs e)
		{
			// Runs the stored query again, filling dtReport through the ref argument, and then
			// rebinds the grid to that table.
			MethodsReports.ExecuteReport(ref dtReport, FinalQuery);

			this.bsReport.DataSource = dtReport;

			// The whole totals panel is rebuilt, so sum labels added by hand through the column
			// menu or drag and drop disappear.
			pTotal.Controls.Clear();

			BuildTotalPanel_v2();

			// Строки
			AddLabel(DockStyle.Top);
			AddLabel("Строк", this.bsReport.Count, DockStyle.Top, "lblRowCount");
		}

		private void tsmiPrintLabel_Click(object sender, EventArgs e)
		{
			// Current is null when the view has no rows.
			DataRowView drv = (DataRowView)bsReport.Current;

			if (drv == null)
			{
				AppLogs.MessageLog("Нет выбранных данных для печати", ELogStatus.Information, true);
				return;
			}

			// The (int) casts need these columns to hold Int32 values. A missing AttributeID
			// counts as 0, meaning no attribute.
			var attributeId = drv.Row.Table.Columns.Contains("AttributeID") ? (int)drv["AttributeID"] : 0;
			var goodId = drv.Row.Table.Columns.Contains("GoodID") ? (int)drv["GoodID"] : 0;
			if (goodId == 0)
			{
				AppLogs.MessageLog("Данный элемент невозможно сформировать для печати", ELogStatus.Information, true);
				return;
			}

			// Loads the goods collection before searching it; the attribute, if any, is attached
			// to the found good so the label prints that variant.
			TeltaRexData.LoadGoods(2);
			var good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == goodId);
			if (attributeId > 0)
			{
				var attribute = TeltaRexData.Attributes.FirstOrDefault(a => a.ID == attributeId && a.GoodID == goodId);
				good.Attributes.Add(attribute);
			}

			// "#PriceTagDefault" selects the price-tag layout. The third argument is the inverse
			// of the Предпросмотр check state in the print menu.
			Reporting.PrintCurrentLabel(new PrintData { Goods = { good } }, "#PriceTagDefault", !tsmiPreview.Checked, attributeId);
		}

		#region FormLoad
		private void LoadImage()
		{
			try
			{
				if (bsReport.Current == null) return;
				// A picture is fetched only when the data has both an image column and a good or
				// attribute column.
				if (!IsImageData || !IsGoodData) return;

				DataRowView drv = (DataRowView)this.bsReport.Current;

				int attributeId = 0;
				// Only the ID is filled in. GetImage works from that ID and the attribute ID read
				// from the current row.
				Good_v3 nGood = new Good_v3();
				if (((DataTable)bsReport.DataSource).Columns.Contains("GoodID")) nGood.ID = Convert.ToInt32(drv["GoodID"]);
				if (((DataTable)bsReport.DataSource).Columns.Contains("AttributeID")) attributeId = Convert.ToInt32(drv["AttributeID"]);


				pbPreview.Image = nGood.GetImage(attributeId);
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "FReportPreview.LoadImage", ELogStatus.Information);
			}
		}
		#endregion

		#endregion

		#region События
		private void bsReport_PositionChanged(object sender, EventArgs e)
		{
			LoadImage();
		}
		#endregion

		#region Обработчики DataGridView
		private void pbPreview_Click(object sender, EventArgs e)
		{
			FImageShow f = new FImageShow(pbPreview.Image);
			f.ShowDialog();
		}

		private void tsmiOpenGood_Click(object sender, EventArgs e)
		{
			OpenGood();
		}

		/// <summary>
		/// All the Open* methods follow the same pattern. They need the ID column, check the
		/// permission flag named after the matching main-menu item, reload the collection, and find
		/// the record by the current row's ID. The record is then edited in a modal dialog.
		/// BeginEdit before the dialog lets CancelEdit undo changes when the dialog is not
		/// confirmed, and EndEdit commits them otherwise.
		/// </summary>
		private void OpenPartner()
		{
			if (!dgvReport.Columns.Contains("PartnerID")) return;
			if (!Configuration_v2.GetBool("tsmiPartners"))
			{
				AppLogs.MessageLog(Translate.GetString("NotAccessUser"), ELogStatus.Warning, true);
				return;
			}

			Partner_v3.GetAll();
			var item = TeltaRexData.Partners.FirstOrDefault(o => o.ID == Convert.ToInt32(((DataRowView)this.bsReport.Current)["PartnerID"]));
			if (item == null) return;
			item.BeginEdit();
			using (var F = new FPartnersEdit(item, TypesChanges.Change))
			{
				if (F.ShowDialog(this) != DialogResult.OK)
				{
					item.CancelEdit();
					return;
				}
				item.EndEdit();
			}

		}
		private void OpenObject()
		{
			if (!dgvReport.Columns.Contains("ObjectID")) return;
			if (!Configuration_v2.GetBool("tsmiObjects"))
			{
				AppLogs.MessageLog(Translate.GetString("NotAccessUser"), ELogStatus.Warning, true);
				return;
			}

			Object_v3.GetObjects();
			var item = TeltaRexData.Objects.FirstOrDefault(o => o.ID == Convert.ToInt32(((DataRowView)this.bsReport.Current)["ObjectID"]));
			if (item == null) return;
			item.BeginEdit();
			using (var F = new FObjectsEdit(item, TypesChanges.Change))
			{
				if (F.ShowDialog(this) != DialogResult.OK)
				{
					item.CancelEdit();
					return;
				}
				item.EndEdit();
			}

		}
		private void OpenOrganization()
		{
			if (!dgvReport.Columns.Contains("OrganizationID")) return;
			if (!Configuration_v2.GetBool("tsmiOrganizations"))
			{
				AppLogs.MessageLog(Translate.GetString("NotAccessUser"), ELogStatus.Warning, true);
				return;
			}

			Organization_v3.GetOrganizations();
			var item = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == Convert.ToInt32(((DataRowView)this.bsReport.Current)["OrganizationID"]));
			if (item == null) return;
			item.BeginEdit();
			using (var F = new FOrganizationsEdit(item, TypesChanges.Change))
			{
				if (F.ShowDialog(this) != DialogResult.OK)
				{
					item.CancelEdit();
					return;
				}
				item.EndEdit();
			}

		}
		private void OpenUser()
		{
			try
			{
				if (!dgvReport.Columns.Contains("UserID")) return;
				if (!Configuration_v2.GetBool("tsmiUsers"))
				{
					AppLogs.MessageLog(Translate.GetString("NotAccessUser"), ELogStatus.Warning, true);
					return;
				}

				User_v3.GetUsers();
				var item = TeltaRexData.Users.FirstOrDefault(u => u.ID == Convert.ToInt32(((DataRowView)this.bsReport.Current)["UserID"]));
				if (item == null) return;
				// Besides the general users permission, the selected user's role is checked for
				// view access before the editor opens. Failures anywhere in this method are logged
				// rather than thrown.
				if (!AccessValidating.CheckAccess(item.RoleID, 1, (int)Actions_v3.View, item.ID)) return;
				item.BeginEdit();
				using (var F = new FUsersEdit(item, TypesChanges.Change))
				{
					if (F.ShowDialog(this) != DialogResult.OK)
					{
						item.CancelEdit();
						return;
					}
					item.EndEdit();
				}
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Method [FReportPreview.OpenUser]", ELogStatus.Information, false, true);
			}

		}
		private void OpenGood()
		{
			if (!dgvReport.Columns.Contains("GoodID")) return;
			if (!Configuration_v2.GetBool("tsmiGoods"))
			{
				AppLogs.MessageLog(Translate.GetString("NotAccessUser"), ELogStatus.Warning, true);
				return;
			}

			TeltaRexData.LoadGoods(2);
			var item = TeltaRexData.Goods.FirstOrDefault(g => g.ID == Convert.ToInt32(((DataRowView)this.bsReport.Current)["GoodID"]));
			if (item == null) return;

			item.BeginEdit();
			// The goods editor opens in view mode.
			using (var F = new FGoodsEdit(item, TypesChanges.Change, 0, (int)GoodFRMode.View))
			{
				if (F.ShowDialog(this) != DialogResult.OK)
				{
					item.CancelEdit();
					return;
				}
				item.EndEdit();
			}
		}

		/// <summary>
		/// Each "open" item appears only when its ID column exists. The operation items need all
		/// five columns that EditDoc and CreateDocCopy read.
		/// </summary>
		private void cmsMain_Opening(object sender, CancelEventArgs e)
		{
			tsmiOpenGood.Visible = dgvReport.Columns.Contains("GoodID");
			tsmiOpenPartner.Visible = dgvReport.Columns.Contains("PartnerID");
			tsmiOpenObjects.Visible = dgvReport.Columns.Contains("ObjectID");
			tsmiOpenOrganizations.Visible = dgvReport.Columns.Contains("OrganizationID");
			tsmiOpenUser.Visible = dgvReport.Columns.Contains("UserID");
			if (dgvReport.Columns.Contains("MachineName") &&
				dgvReport.Columns.Contains("DocPrefix") &&
				dgvReport.Columns.Contains("DocNumber") &&
				dgvReport.Columns.Contains("OperType") &&
				dgvReport.Columns.Contains("ObjectID"))
			{
				tsmiLine1.Visible = true;
				tsmiOpenOperation.Visible = true;
				tsmiCreateDocCopy.Visible = true;
			}
			else
			{
				tsmiLine1.Visible = false;
				tsmiOpenOperation.Visible = false;
				tsmiCreateDocCopy.Visible = false;
			}
		}

		private void dgvReport_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Returns when there is no current cell, for example on an empty grid, so neither menu
			// opens then.
			if (dgvReport.CurrentCell == null) return;
			if (e.Button == MouseButtons.Right)
			{
				if (e.RowIndex != -1)
				{
					// Right-clicking a data cell first moves the current cell there, so the row
					// menu acts on the clicked row.
					dgvReport.CurrentCell = dgvReport[e.ColumnIndex, e.RowIndex];
					cmsMain.Show(Control.MousePosition);
				}
				else
				{
					// A header click keeps the current row but switches to the clicked column. The
					// column menu handlers then work on CurrentCell.ColumnIndex.
					dgvReport.CurrentCell = dgvReport[e.ColumnIndex, dgvReport.CurrentCell.RowIndex];
					kcmColumnProp.Show(Control.MousePosition);
				}
			}
		}

		private void tsmiOpenPartner_Click(object sender, EventArgs e)
		{
			OpenPartner();
		}

		private void EditDoc()
		{
			if (bsReport.Current == null) return;
			if (!Configuration_v2.GetBool("tsmiOperations"))
			{
				AppLogs.MessageLog(Translate.GetString("NotAccessUser"), ELogStatus.Warning, true);
				return;
			}
			if (!dgvReport.Columns.Contains("MachineName")) return;
			if (!dgvReport.Columns.Contains("DocPrefix")) return;
			if (!dgvReport.Columns.Contains("DocNumber")) return;
			if (!dgvReport.Columns.Contains("OperType")) return;
			if (!dgvReport.Columns.Contains("ObjectID")) return;
			DataRowView drv = (DataRowView)bsReport.Current;

			// Key built by joining operation type, document number and object ID as digits. For
			// example, 3, 125 and 7 give "31257". An open form tagged with the same key is
			// activated instead of opening a second editor.
			var key = $"{(int)drv["OperType"]}{(int)drv["DocNumber"]}{(int)drv["ObjectID"]}";
			foreach (Form frm in Application.OpenForms)
			{
				if ((string)frm.Tag == key)
				{
					frm.Activate();
					return;
				}
			}

			var newForm = new FOperations(CurrentSettings_v2.dsGlobalData, 0, null, mainForm)
			{
				Tag = key,
				Text = string.Format("Редакция документа №{0} ({1})", drv["DocNumber"], Translate.GetNameOperation((int)drv["OperType"])),
			};
			// DocStatus 1 and the current document's number, type, object and machine name load an
			// existing document. The form is only shown when a host window exists.
			newForm.DocStatus = 1;
			newForm.opData.CurrentDoc = (int)drv["DocNumber"];
			newForm.opData.TypeOperation = (int)drv["OperType"];
			newForm.opData.Object = new Object_v3 { ID = (int)drv["ObjectID"], DocPrefix = drv["DocPrefix"].ToString() };
			newForm.opData.MachineName = drv["MachineName"].ToString();

			if (mainForm != null)
			{
				newForm.TopLevel = false;
				newForm.FormBorderStyle = FormBorderStyle.None;
				newForm.Dock = DockStyle.Fill;
				newForm.Visible = true;

				((FMain_v2)mainForm).ShowPage(newForm);
			}
		}

		private void tsmiOpenOperation_Click(object sender, EventArgs e)
		{
			EditDoc();
		}

		private void tsmiExportExcel_Click(object sender, EventArgs e)
		{
			try
			{
				using (XLWorkbook wb = new XLWorkbook())
				{
					// The sheet name is fixed; each export creates a new workbook.
					var ws = wb.Worksheets.Add("Sample Sheet");

					var dtReport = (DataTable)bsReport.DataSource;
					int j = 1;
					// Grid column i is taken to match table column i. Only columns visible in the
					// grid get a header cell, and j packs them without gaps.
					for (int i = 0; i <= dtReport.Columns.Count - 1; i++)
					{
						if(dgvReport.Columns[i].Visible)
						{
							ws.Cell(1, j).Value = dtReport.Columns[i].ColumnName;
							j++;
						}
					}

					//
					// заполняем рабочую книгу данными
					//
					for (int i = 0; i <= dtReport.Rows.Count - 1; i++)
					{
						j = 1;
						for (int k = 0; k <= dtReport.Columns.Count - 1; k++)
						{
							if (!dgvReport.Columns[k].Visible) continue;

							DateTime dateV;
							decimal numV;
							string value = dtReport.Rows[i][k].ToString();
							// Numeric text shorter than 8 characters becomes a number. For
							// example, "1234567" is stored as a number, while "12345678" falls
							// through to the date test and then to text. Dates before 1900-01-01
							// are stored as text.
							if (value.Length < 8 && decimal.TryParse(value, out numV))
							{
								ws.Cell(i + 2, j).SetDataType(XLDataType.Number);
								ws.Cell(i + 2, j).SetValue(numV);
							}
							else if (DateTime.TryParse(value, out dateV))
							{
								if (dateV >= Convert.ToDateTime("01.01.1900"))
								{
									ws.Cell(i + 2, j).SetDataType(XLDataType.DateTime);
									ws.Cell(i + 2, j).SetValue(dateV);
								}
								else
								{
									ws.Cell(i + 2, j).SetDataType(XLDataType.Text);
									ws.Cell(i + 2, j).SetValue(value);
								}
							}
							else
							{
								ws.Cell(i + 2, j).SetDataType(XLDataType.Text);
								ws.Cell(i + 2, j).SetValue(value);
							}
							j++;
						}
					}
					// The workbook is built before the dialog opens. FilterIndex 3 preselects the
					// Excel entry, and cancelling returns inside the using block, so the workbook
					// is just disposed.
					sfdExport.FilterIndex = 3;
					if (sfdExport.ShowDialog() != DialogResult.OK) return;

					//
					// Зписываем данные в файл
					//
					wb.SaveAs(sfdExport.FileName);
					AppLogs.MessageLog("Отчет успешно экспортирован.", ELogStatus.Information, true);
				}
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Возникла проблема при сохранении отчета. Обратитесь к специалисту.", ELogStatus.Warning, true, true);
			}

		}
		#endregion

		#region Обработчики контекстного меню DataGridView
		private void tsmiOpenObjects_Click(object sender, EventArgs e)
		{
			OpenObject();
		}

		private void tsmiOpenOrganizations_Click(object sender, EventArgs e)
		{
			OpenOrganization();
		}

		private void tsmiOpenUser_Click(object sender, EventArgs e)
		{
			OpenUser();
		}

		private void tsmiPrintTable_Click(object sender, EventArgs e)
		{
			// для отправки на печать временный datatable только с отображаемыми столбцами
			var printTable = ((DataView)(this.dgvReport.DataSource as BindingSource).List).ToTable().Copy();
			// The print layout is fed a table named "Report". Its rows come from the binding
			// source's view, so search, filters and sort order carry over.
			printTable.TableName = "Report";

			// удаляем невидимые для пользователя столбцы
			var columnsToRemove = new List<DataColumn>();
			for (int i = 0; i < dgvReport.Columns.Count; i++)
				foreach (DataColumn dataColumn in printTable.Columns)
					if (dataColumn.ColumnName == dgvReport.Columns[i].Name && !dgvReport.Columns[i].Visible)
						columnsToRemove.Add(dataColumn);
			foreach (var dataColumn in columnsToRemove) printTable.Columns.Remove(dataColumn);

			// dtFilter is copied here only when the report has a filter table.
			var dsPrint = new DataSet { Tables = { printTable } };
			// A DataTable can belong to only one DataSet, so the filter table is copied rather
			// than added directly.
			if (dtFilter != null) dsPrint.Tables.Add(dtFilter.Copy());
			Reporting.PreviewReports(dsPrint, this.Text, objName);
		}

		private void tsmiPrintLabelDefault_Click(object sender, EventArgs e)
		{
			DataRowView drv = (DataRowView)bsReport.Current;

			if (drv == null)
			{
				AppLogs.MessageLog("Нет выбранных данных для печати", ELogStatus.Information, true);
				return;
			}

			var attributeId = drv.Row.Table.Columns.Contains("AttributeID") ? (int)drv["AttributeID"] : 0;
			var goodId = drv.Row.Table.Columns.Contains("GoodID") ? (int)drv["GoodID"] : 0;
			if (goodId == 0)
			{
				AppLogs.MessageLog("Данный элемент невозможно сформировать для печати", ELogStatus.Information, true);
				return;
			}

			TeltaRexData.LoadGoods(2);
			var good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == goodId);
			if (attributeId > 0)
			{
				var attribute = TeltaRexData.Attributes.FirstOrDefault(a => a.ID == attributeId && a.GoodID == goodId);
				good.Attributes.Add(attribute);
			}
			// Same flow as the price tag, with the "#LabelDefault" layout.
			Reporting.PrintCurrentLabel(new PrintData { Goods = { good }}, "#LabelDefault", !tsmiPreview.Checked, attributeId);
		}

		private void tsmiCreateDocCopy_Click(object sender, EventArgs e)
		{
			CreateDocCopy();
		}

		private void CreateDocCopy()
		{
			if (bsReport.Current == null) return;
			if (!Configuration_v2.GetBool("tsmiOperations"))
			{
				AppLogs.MessageLog(Translate.GetString("NotAccessUser"), ELogStatus.Warning, true);
				return;
			}

			// The operation-type list is wrapped in a new binding source with its filter cleared,
			// so the selection dialog starts from all types.
			var bs = new BindingSource { DataSource = Operations.TypeOperation};
			bs.RemoveFilter();
			DataRowView drv = (DataRowView)bsReport.Current;
			// The row's operation type preselects the dialog; the chosen type replaces it.
			var operType = (int)drv["OperType"];

			using (var F = new FSelectObject(bs, operType))
			{
				if (F.ShowDialog(this) != DialogResult.OK) return;

				operType = F.OperType;
			}

			List<ReceiptDetail> items = null;
			// Goods lines are copied only when the data has GoodID and more than one row is
			// selected. The quantity comes from the first of Quantity, Кол-во or Количество that
			// exists. With a single selected row, items stays null.
			if (dgvReport.Columns.Contains("GoodID") && dgvReport.SelectedRows.Count > 1)
			{
				items = new List<ReceiptDetail>();

				foreach (DataGridViewRow row in dgvReport.SelectedRows)
				{
					var item = new ReceiptDetail
					{
						GoodID = Convert.ToInt32(row.Cells["GoodID"].Value),
						AttributeID = dgvReport.Columns.Contains("AttributeID") ? Convert.ToInt32(row.Cells["AttributeID"].Value) : 0
					};
					if (dgvReport.Columns.Contains("Quantity"))
						item.Quantity = Convert.ToDecimal(row.Cells["Quantity"].Value);
					else if (dgvReport.Columns.Contains("Кол-во"))
						item.Quantity = Convert.ToDecimal(row.Cells["Кол-во"].Value);
					else if (dgvReport.Columns.Contains("Количество"))
						item.Quantity = Convert.ToDecimal(row.Cells["Количество"].Value);

					items.Add(item);
				}
			}

			// DocStatus 0 with IsDocСopy marks a new document. BaseOperType and BaseDocNumber
			// point back to the current row's document.
			var newForm = new FOperations(CurrentSettings_v2.dsGlobalData, operType, items, mainForm)
			{
				DocStatus = 0,
				Text = Translate.GetNameOperation(operType),
				IsDocСopy = true
			};
			newForm.opData.BaseOperType = (int)drv["OperType"];
			newForm.opData.BaseDocNumber = (int)drv["DocNumber"];
			newForm.opData.CurrentDoc = (int)drv["DocNumber"];
			newForm.opData.MachineName = drv["MachineName"].ToString();
			newForm.opData.Object = new Object_v3 { ID = (int)drv["ObjectID"]};

			if (mainForm != null)
			{
				newForm.TopLevel = false;
				newForm.FormBorderStyle = FormBorderStyle.None;
				newForm.Dock = DockStyle.Fill;
				newForm.Visible = true;

				((FMain_v2)mainForm).ShowPage(newForm);
			}
		}
		#endregion

		/// <summary>
		/// Hiding the side panel sets its table column to width 0 so the grid takes the full width.
		/// Showing it gives that column 180 pixels.
		/// </summary>
		private void tsmiTotalPanel_Click(object sender, EventArgs e)
		{
			if (pFilter.Visible)
			{
				pFilter.Visible = false;
				tlpFilter.ColumnStyles[1].Width = 0;
			}
			else
			{
				pFilter.Visible = true;
				tlpFilter.ColumnStyles[1].Width = 180;
			}
		}

		private void tsslRemoveFilter_Click(object sender, EventArgs e)
		{
			DataGridViewAutoFilter.DataGridViewAutoFilterTextBoxColumn.RemoveFilter(dgvReport);
		}

		/// <summary>
		/// Runs after every rebind and filter change. The reset-filters link is shown only when the
		/// autofilter reports an active filter, and the totals follow the new set of rows.
		/// </summary>
		private void dgvReport_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			string filter = DataGridViewAutoFilter.DataGridViewAutoFilterColumnHeaderCell.GetFilterStatus(dgvReport);
			tsslRemoveFilter.Visible = !String.IsNullOrEmpty(filter);

			UpdateTotal();
		}

		private void dgvReport_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl + Вниз или Вверх - открывают список фильтра
			if (e.Control)
			{
				// Ctrl+Up or Ctrl+Down opens the autofilter list of the current column. Marking
				// the key handled stops the grid from moving the selection.
				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
				{
					if (dgvReport.CurrentCell != null)
					{
						DataGridViewAutoFilter.DataGridViewAutoFilterColumnHeaderCell c = dgvReport.CurrentCell.OwningColumn.HeaderCell as DataGridViewAutoFilter.DataGridViewAutoFilterColumnHeaderCell;
						if (c != null)
						{
							c.ShowDropDownList();
							e.Handled = true;
						}
					}
				}
			}
		}

		private void pTotal_DragEnter(object sender, DragEventArgs e)
		{
			// Accepts any dragged data.
			e.Effect = DragDropEffects.All;
		}

		private void pTotal_DragDrop(object sender, DragEventArgs e)
		{
			// The dropped data is not read; the column of the grid's current cell is summed and
			// appended like the Суммировать menu item.
			DataGridViewColumn col = dgvReport.Columns[dgvReport.CurrentCell.ColumnIndex];
			AddLabel(DockStyle.Bottom);
			AddLabel(col.HeaderText, CalcTotalColumn(col.Name), DockStyle.Bottom);
		}

		#region Контекстное меню для колонок

		private void kcmColumnProp_Opening(object sender, CancelEventArgs e)
		{
			// Guard off while the pickers and checkbox are loaded with the column's current
			// colours and the alternating-style state.
			isChangeColumn = false;
			kcmBackColor.SelectedColor = dgvReport.Columns[dgvReport.CurrentCell.ColumnIndex].DefaultCellStyle.BackColor;
			kcmFontColor.SelectedColor = dgvReport.Columns[dgvReport.CurrentCell.ColumnIndex].DefaultCellStyle.ForeColor;
			// Checked only while the grid still uses the exact style object captured in the
			// constructor.
			kcmchbEnableAlternStyle.Checked = dgvReport.AlternatingRowsDefaultCellStyle == dgvStyle;
			isChangeColumn = true;
		}

		private void kcmBackColor_SelectedColorChanged(object sender, ColorEventArgs e)
		{
			if (!isChangeColumn) return;
			// Changes the colour on the column's existing style object in place.
			dgvReport.Columns[dgvReport.CurrentCell.ColumnIndex].DefaultCellStyle.BackColor = kcmBackColor.SelectedColor;
		}

		private void kcmchbEnableAlternStyle_CheckedChanged(object sender, EventArgs e)
		{
			if (!isChangeColumn) return;
			// Null turns alternating row colours off; checking restores the captured style, so the
			// original colour comes back.
			dgvReport.AlternatingRowsDefaultCellStyle = kcmchbEnableAlternStyle.Checked ? dgvStyle : null;
		}

		private void kcmFontColor_SelectedColorChanged(object sender, ColorEventArgs e)
		{
			if (!isChangeColumn) return;
			dgvReport.Columns[dgvReport.CurrentCell.ColumnIndex].DefaultCellStyle.ForeColor = kcmFontColor.SelectedColor;
		}

		private void krcmiColumnProp_Click(object sender, EventArgs e)
		{
		}

		#endregion

		private void tsmiPreview_Click(object sender, EventArgs e)
		{
			
		}
	}
}
