/*
 * Runs a report template against the database and shows the result either as a FastReport document
 * or as a grid with an optional chart. ExecuteReport first calls BuildQuery, which walks the
 * filter rows in bsVariables, reads each filter control in tlpFilters, fills placeholders in
 * template.SQL, and collects SQL parameters plus a one-row ReportFilter table of captions and
 * values. The filled dsReport, with that filter table added, then goes either to
 * Reporting.ShowReport and CreateFastReport or into a new BindingSource bound to dgvReport. In
 * grid mode BuildFormatColumns styles the columns from template.Columns and sets the IsImageData
 * and IsGoodData flags that LoadImage checks, and BuildDiagram binds chart1 to the same bsReport.
 */
using FastReport;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LormeVan.UI.Reports
{
    public partial class FReportPreview_v2 : Form
    {
        /// <summary>
        /// Rebuilds the report output from the current filter state. When BuildQuery returns an
        /// empty query, for example because a required filter is blank, the method returns at once
        /// and the current output stays on screen.
        /// </summary>
        private void ExecuteReport()
        {
            FinalQuery = BuildQuery();

            if (string.IsNullOrWhiteSpace(FinalQuery))
                return;

            // dsReport is passed by ref, so the call may fill it or replace it. The parameter
            // array carries the typed text values that BuildQuery left as @Name parameters in
            // FinalQuery.
            MethodsReports.ExecuteReport(ref dsReport, FinalQuery, queryParameters.ToArray());

            // The ReportFilter table from BuildQuery is added after the query results and goes
            // with them into Reporting.ShowReport. The empty-data check below skips this table by
            // its name.
            dsReport.Tables.Add(dtFilters);

            // The option, export and print groups stay hidden in FastReport mode. Only the grid
            // branch shows them again.
            bshgOptions.Visible = false;
            bshgExport.Visible = false;
            bshgPrint.Visible = false;

            // Takes the previous output off the report panel (grid, FastReport preview control or
            // FPreviewFastReport) before a new one is added.
            foreach (Control control in khgReport.Panel.Controls)
            {
                if (control is DataGridView)
                    khgReport.Panel.Controls.Remove(control);

                if (control is FastReport.Preview.PreviewControl)
                    khgReport.Panel.Controls.Remove(control);

                if (control is FPreviewFastReport)
                    khgReport.Panel.Controls.Remove(control);
            }

            // A template counts as FastReport when its flag is set or when it names a FastReports
            // file. The result is written back to the template and copied to IsFastReports.
            if (!template.IsFastReports)
                template.IsFastReports = !string.IsNullOrWhiteSpace(template.FastReportsName);


            if (!template.IsFastReports)
                template.IsFastReports = template.IsFastReports;

            IsFastReports = template.IsFastReports;

            if (template.IsFastReports)
            {
                // The template's own FastReports name is used first. ReportFile is used only when
                // that name is blank.
                string report = string.IsNullOrWhiteSpace(template.FastReportsName) ? ReportFile : template.FastReportsName;

                // Data is found when any table other than ReportFilter has at least one row. The
                // loop breaks at the first such table, so a later empty table can't undo it.
                // Example: Report with 0 rows and Totals with 3 rows give false and stop at
                // Totals, while Report with 0 rows alone gives true. If ReportFilter is the only
                // table, the flag keeps its starting value of false.
                bool noReportData = false;

                if (dsReport.Tables.Count == 0)
                {
                    noReportData = true;
                }
                else
                {
                    foreach (DataTable dt in dsReport.Tables)
                    {
                        if (dt.TableName != "ReportFilter")
                        {
                            if (dt.Rows.Count > 0)
                            {
                                noReportData = false;
                                break;
                            }
                            else
                                noReportData = true;
                        }
                    }
                }
                if (noReportData)
                {
                    // The message ends the run before any report object is built. The panel was
                    // already cleared above, so it stays empty.
                    AppLogs.ShowInfo("Нет данных для формирования отчёта. При использовании фильтров, пробуйте указать другие значения.");
                    return;
                }

                var report1 = new Report();


                // report1 is passed to Reporting.ShowReport together with the layout name, the
                // data set and the designer flag. If the call returns false, the run ends and the
                // report panel stays empty.
                if (!Reporting.ShowReport(report, dsReport, report1, IsDesigner))
                    return;

                // Once report1 is ready, the info group is hidden. The third column of tlpMain is
                // then set to width 0 between SuspendLayout and ResumeLayout, so the layout is
                // recalculated only once.
                CreateFastReport(report1, IsDesigner);
                khgInfo.Visible = false;
                tlpMain.SuspendLayout();
                tlpMain.ColumnStyles[2].Width = 0;
                tlpMain.ResumeLayout();
            }
            else
            {


                // Columns listed in DeserializeJson hold JSON text. In each row, every Report
                // column named '<json column>_<key>' gets the value of that key. Example: column
                // Attrs holding {"Color":"Red"} puts Red into Attrs_Color in that row. Blank cells
                // are skipped, and a key missing from the JSON leaves the target cell as it was.
                if (template.DeserializeJson?.Length > 0)
                    foreach (string columns in template.DeserializeJson)
                    {
                        if (dsReport.Tables.Contains("Report") && dsReport.Tables["Report"].Columns.Contains(columns))
                        {
                            foreach (DataRow dr in dsReport.Tables["Report"].Rows)
                            {
                                if (string.IsNullOrWhiteSpace(dr[columns].ToString()))
                                    continue;

                                // JObject.Parse throws on text that is not a JSON object, and that
                                // exception propagates out of this method.
                                JObject joResponse = JObject.Parse(dr[columns].ToString());

                                if (joResponse != null)
                                {
                                    foreach (DataColumn dc in dsReport.Tables["Report"].Columns)
                                    {
                                        // The name test uses Contains, so a column that holds the
                                        // prefix anywhere in its name also matches. Replace
                                        // removes every occurrence of the prefix to get the key.
                                        if (dc.ColumnName.Contains(columns + "_"))
                                        {
                                            var dcValue = dc.ColumnName.Replace(columns + "_", "");
                                            if (joResponse.ContainsKey(dcValue))
                                            {
                                                // MaxLength -1 removes any length limit and ReadOnly
                                                // is cleared, so the assignment below is accepted
                                                // even for columns the query result marked read-only
                                                // or sized short.
                                                dc.MaxLength = -1;
                                                dc.ReadOnly = false;
                                                dr[dc] = joResponse[dcValue];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                // The sort column, sort order and selected row of the previous grid are saved
                // before bsReport is replaced. They are restored on the new data further down.
                string sortField = dgvReport?.SortedColumn?.Name;
                int selectedPosition = -1;
                if (bsReport != null && bsReport.Current != null)
                    selectedPosition = bsReport.IndexOf(bsReport.Current);

                SortOrder tempSortOrder = dgvReport?.SortOrder ?? SortOrder.None;

                bshgOptions.Visible = true;
                bshgExport.Visible = true;
                bshgPrint.Visible = true;

                //полосатая строка 
                dgvStyle = new DataGridViewCellStyle();
                // This Wheat style is given to AlternatingRowsDefaultCellStyle below, so every
                // second row is shaded.
                dgvStyle.BackColor = Color.Wheat;

                dgvStyle.BackColor = Color.Wheat;

                // The grid object is kept and reused from one run to the next. It was taken off
                // the panel above and is added back further down.
                if (dgvReport == null)
                    dgvReport = new DataGridView();

                dgvReport.BorderStyle = BorderStyle.None;
                dgvReport.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                dgvReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgvReport.RowHeadersVisible = false;

                // Each handler is detached and then attached again, so repeated runs on the reused
                // grid keep exactly one subscription per event.
                dgvReport.CellMouseClick -= dgvReport_CellMouseClick;
                dgvReport.CellMouseClick += dgvReport_CellMouseClick;
                dgvReport.DataBindingComplete -= dgvReport_DataBindingComplete;
                dgvReport.DataBindingComplete += dgvReport_DataBindingComplete;

                bsReport = new BindingSource();
                // The handler goes on once the rows are bound: while DataSource is being set, Mono's
                // currency manager raises PositionChanged before it has a position (Current throws).
                bsReport.DataSource = dsReport.Tables["Report"];
                bsReport.PositionChanged += bsReport_PositionChanged;

                dgvReport.RowTemplate.DefaultCellStyle.Format = "";
                dgvReport.DataSource = bsReport;

                dgvReport.AlternatingRowsDefaultCellStyle = dgvStyle;

                dgvReport.Dock = DockStyle.Fill;
                dgvReport.RowHeadersVisible = false;
                dgvReport.AllowUserToAddRows = false;
                dgvReport.AllowUserToDeleteRows = false;
                dgvReport.AllowUserToResizeRows = false;
                dgvReport.ReadOnly = true;
                dgvReport.Tag = CurrentTypeReport;

                // The grid goes onto the panel before its columns are formatted.
                // BuildFormatColumns works on the columns generated from the bound Report table.
                khgReport.Panel.Controls.Add(dgvReport);

                BuildFormatColumns(dgvReport);

                BuildTotalPanel_v2();

                AddLabel();

                // Shows the row count of bsReport under the Lang.Строк label. BuildTotalPanel_v2
                // and both AddLabel calls run between the two formatting passes.
                AddLabel(Lang.Строк, bsReport.Count);

                BuildFormatColumns(dgvReport);

                DeserializingTable();

                //Работа с сортировкой
                if (!string.IsNullOrEmpty(sortField))
                {
                    // Columns[sortField] returns null when the new data no longer has the old sort
                    // column, and then no sort is applied. SortOrder.None also keeps the row order
                    // returned by the query.
                    var column = dgvReport.Columns[sortField];

                    if (column != null)
                    {
                        if (tempSortOrder == SortOrder.Ascending)
                            dgvReport.Sort(column, System.ComponentModel.ListSortDirection.Ascending);
                        else if (tempSortOrder == SortOrder.Descending)
                            dgvReport.Sort(column, System.ComponentModel.ListSortDirection.Descending);
                    }
                }

                //Работа с выделениями
                if (selectedPosition != -1 && selectedPosition < bsReport.Count)
                {
                    // The old selection index is restored only if it still fits the new row count.
                    // Example: index 7 with 5 rows is dropped. Setting Position raises
                    // PositionChanged, which is subscribed at this point.
                    bsReport.Position = selectedPosition;
                    dgvReport.Rows[bsReport.Position].Selected = true;
                }

                // Any earlier chart is cleared. Row 1 of tlpMain is set to 50 when the template
                // defines a diagram and to 0 when it does not, and the diagram group is shown or
                // hidden to match.
                pnlDiagram.Controls.Clear();
                tlpMain.RowStyles[1].Height = template.TemplateDiagram == null ? 0 : 50;
                khgDiagram.Visible = template.TemplateDiagram != null;

                if (template.TemplateDiagram != null)
                {
                    khgDiagram.Collapsed = false;
                    // A new chart1 is built, then configured and bound by BuildDiagram, and only
                    // after that added to pnlDiagram.
                    CreateChart();
                    BuildDiagram();

                    pnlDiagram.Controls.Add(chart1);
                }
            }
        }

        /// <summary>
        /// Sets up the single series and chart area of chart1 from template.TemplateDiagram and
        /// binds the chart to bsReport, so it shows the same rows as the grid. CreateChart must run
        /// first, because Series[0] and ChartAreas[0] must already exist. Any exception is logged,
        /// and the chart keeps whatever settings were applied before the failure.
        /// </summary>
        private void BuildDiagram()
        {
            try
            {
                SeriesChartType seriesChartType;
                // The TryParse result is ignored. An empty or unknown ChartType leaves
                // default(SeriesChartType) in place.
                Enum.TryParse(template.TemplateDiagram.ChartType, out seriesChartType);

                chart1.Series[0].ChartType = seriesChartType;

                // Legend entries are turned on only for Pie, Doughnut, Pyramid and Funnel. Every
                // other chart type hides the series from the legend.
                if (seriesChartType == SeriesChartType.Pie || seriesChartType == SeriesChartType.Doughnut ||
                    seriesChartType == SeriesChartType.Pyramid || seriesChartType == SeriesChartType.Funnel)
                    chart1.Series[0].IsVisibleInLegend = true;
                else
                    chart1.Series[0].IsVisibleInLegend = false;

                // xValue and yValue name columns of the Report table. The chart reads those
                // columns when DataSource is set at the end.
                chart1.Series[0].XValueMember = template.TemplateDiagram.xValue;
                chart1.Series[0].YValueMembers = template.TemplateDiagram.yValue;
                // Point labels are left empty, and the two custom properties below turn off area
                // and pie labels. Values are shown only through the ToolTip text.
                chart1.Series[0].Label = string.Empty;
                chart1.Series[0].ToolTip = template.TemplateDiagram.LabelText;

                chart1.Series[0].LegendText = template.TemplateDiagram.LegendText;
                chart1.Series[0].LegendText = template.TemplateDiagram.LegendText;

                ChartColorPalette paletteColors;

                // As with the chart type, an unknown Palette name leaves
                // default(ChartColorPalette).
                Enum.TryParse(template.TemplateDiagram.Palette, out paletteColors);

                chart1.Series[0].Palette = paletteColors;

                chart1.Series[0]["AreaLabelStyle"] = "Disabled";
                chart1.Series[0]["PieLabelStyle"] = "Disabled";

                // An interval of 1 puts a label on every X category, and the -75 degree angle
                // stops long labels from overlapping.
                chart1.ChartAreas[0].AxisX.Interval = 1;
                chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto;
                chart1.ChartAreas[0].AxisX.LabelStyle.Angle = -75;
                chart1.ChartAreas[0].AxisX.IsMarginVisible = false;
                chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Gainsboro;
                chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gainsboro;
                chart1.ChartAreas[0].AxisY.IsMarginVisible = false;

                // Colors are stored as ARGB integers. A value whose alpha byte is zero gives a
                // fully transparent color.
                chart1.BackColor = Color.FromArgb(template.TemplateDiagram.BackColor);
                chart1.ChartAreas[0].BackColor = Color.FromArgb(template.TemplateDiagram.ChartBackColor);

                chart1.ChartAreas[0].Area3DStyle.Enable3D = template.TemplateDiagram.Enable3D;

                chart1.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;

                // Binding comes last, so all member names and the chart type are set before the
                // chart reads any data.
                chart1.DataSource = bsReport;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "");
            }
        }

        /// <summary>
        /// Builds a new chart1 with one chart area, one legend and one series, linked through the
        /// names ChartArea1 and Legend1. BuildDiagram relies on each of them being at index 0.
        /// </summary>
        private void CreateChart()
        {
            chart1 = new Chart();

            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();

            chartArea1.Name = "ChartArea1";
            chart1.ChartAreas.Add(chartArea1);
            chart1.Dock = DockStyle.Fill;
            legend1.Name = "Legend1";
            chart1.Legends.Add(legend1);
            chart1.Location = new Point(0, 0);
            chart1.Margin = new Padding(3, 2, 3, 2);
            chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            chart1.Series.Add(series1);
            chart1.Size = new Size(244, 205);
            chart1.TabIndex = 1;
            chart1.Text = "chart1";
        }


        /// <summary>
        /// Получение текущего FontStyle
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        private FontStyle GetFontStyle(ColumnsProperties col)
        {
            // Each flag becomes 0 or 1 and is multiplied by its FontStyle bit, so the sum equals
            // the bitwise OR of the chosen styles. Example: bold and underline give 1*1 + 1*4 = 5,
            // which is Bold | Underline. No flags give 0, which is FontStyle.Regular.
            return (FontStyle)(Convert.ToInt32(col.IsBold) * Convert.ToInt32(FontStyle.Bold)
                + Convert.ToInt32(col.IsItalic) * Convert.ToInt32(FontStyle.Italic) +
                Convert.ToInt32(col.IsUnderLine) * Convert.ToInt32(FontStyle.Underline) +
                Convert.ToInt32(col.IsStrikeOut) * Convert.ToInt32(FontStyle.Strikeout));
        }

        /// <summary>
        /// Shows the picture for the current grid row in pbPreview. It does nothing unless
        /// BuildFormatColumns found an ImageData column and a GoodID or AttributeID column. A
        /// missing AttributeID column leaves 0, and a missing GoodID column leaves the ID of a new
        /// Good_v3 unset. Errors such as a DBNull ID are logged instead of thrown.
        /// </summary>
        private void LoadImage()
        {
            try
            {
                if (bsReport.Current == null) return;
                if (!IsImageData) return;
                if (!IsGoodData) return;

                var rowView = ((DataRowView)bsReport.Current);
                var attributeID = 0;

                var item = new Good_v3();


                // bsReport.DataSource is the Report DataTable set in ExecuteReport, so this cast
                // holds for grid reports.
                if (((DataTable)bsReport.DataSource).Columns.Contains("GoodID"))
                    item.ID = Convert.ToInt32(rowView["GoodID"]);

                if (((DataTable)bsReport.DataSource).Columns.Contains("AttributeID"))
                    attributeID = Convert.ToInt32(rowView["AttributeID"]);

                pbPreview.Image = item.GetImage(attributeID);


            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "FReportPreview.LoadImage");
            }
        }

        /// <summary>
        /// Applies the per-column settings in template.Columns to matching grid columns. It then
        /// replaces every header cell and records whether image or goods columns exist. Both flags
        /// are reset at the start and again before the second loop, so only the second loop sets
        /// them.
        /// </summary>
        private void BuildFormatColumns(DataGridView dgvReport)
        {
            IsImageData = false;
            IsGoodData = false;

            if (template.Columns != null)
            {
                foreach (var j in template.Columns)
                {
                    foreach (DataGridViewColumn dc in dgvReport.Columns)
                    {
                        // Columns are matched by exact name. Template entries that have no grid
                        // column are ignored.
                        if (dc.Name == j.Name)
                        {
                            dc.HeaderText = j.HeaderTextValue;
                            dc.Visible = !j.IsHide;

                            // A new style is created for each column and replaces that column's
                            // DefaultCellStyle completely. Format, alignment, font and colors all
                            // come from the template entry.
                            DataGridViewCellStyle _NewStyle = new DataGridViewCellStyle();
                            _NewStyle.Format = j.Format;
                            // Alignment is stored as the integer value of
                            // DataGridViewContentAlignment and cast directly.
                            _NewStyle.Alignment = (DataGridViewContentAlignment)j.Alignment;

                            Font defaultFontCell = dgvReport.DefaultCellStyle.Font;

                            // A FontSize of 0 keeps the grid's default size. A FontColor or
                            // BackColor of 0 leaves that color unset on the style, so the
                            // inherited grid color applies.
                            var j_FontSize = defaultFontCell.Size;
                            if (j.FontSize != 0)
                                j_FontSize = (float)j.FontSize;

                            if (j.FontColor != 0)
                                _NewStyle.ForeColor = Color.FromArgb(j.FontColor);

                            if (j.BackColor != 0)
                                _NewStyle.BackColor = Color.FromArgb(j.BackColor);

                            // The family of the grid's default font is kept. Only the size and the
                            // style come from the template.
                            _NewStyle.Font = new Font(defaultFontCell.FontFamily.Name, j_FontSize, GetFontStyle(j));

                            dgvReport.Columns[j.Name].DefaultCellStyle = _NewStyle;
                        }
                    }
                }
            }

            // The image row of tlpRight is collapsed first. It is reopened to 172 only if an
            // ImageData column is found below.
            tlpRight.RowStyles[1].Height = 0;

            IsImageData = false;
            IsGoodData = false;

            //дополнительная обработка колонок
            foreach (DataGridViewColumn col in dgvReport.Columns)
            {
                // Every header cell is replaced by a DataGridViewAutoFilterColumnHeaderCell built
                // from the old one. Its automatic sorting is on unless the template sets
                // NoSorting.
                col.HeaderCell = new DataGridViewAutoFilter.DataGridViewAutoFilterColumnHeaderCell(col.HeaderCell);

                ((DataGridViewAutoFilter.DataGridViewAutoFilterColumnHeaderCell)col.HeaderCell).AutomaticSortingEnabled = !template.NoSorting;

                switch (col.Name)
                {
                    case "ImageData":
                        IsImageData = true;
                        tlpRight.RowStyles[1].Height = 172;
                        break;
                    // GoodID or AttributeID alone is enough to set IsGoodData, so LoadImage can
                    // run with only one of them and use the default for the other.
                    case "GoodID":
                        IsGoodData = true;
                        break;
                    case "AttributeID":
                        IsGoodData = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Сформировать строку с запросом
        /// </summary>
        /// <returns></returns>
        private string BuildQuery()
        {
            // Works on a copy of the template SQL. Each filter replaces placeholders built from
            // its name: @Name for the value, @Name_S and @Name_GB for the select and group-by
            // fragments, and @Name_Start and @Name_End for date ranges. dtFilters and
            // queryParameters are rebuilt on every call, and ExecuteReport reads them afterwards.
            string query = template.SQL;
            dtFilters = new DataTable("ReportFilter");
            queryParameters = new List<System.Data.SqlClient.SqlParameter>();
            // Rows are visited in ascending Index, which is each filter's position in
            // template.Filters. Rows with an empty Index are skipped.
            bsVariables.Sort = "Index";

            foreach (DataRowView row in bsVariables)
            {
                string value = string.Empty;

                if (!string.IsNullOrEmpty(row["Index"].ToString()))
                {
                    // The cast (int)row["Index"] unboxes, so the Index column must hold an Int32.
                    var itemTemplate = template.Filters[(int)row["Index"]];
                    var name = itemTemplate.Name;
                    var nameFilter = $"@{itemTemplate.Name}";
                    // Typed text goes to the server as the parameter nameFilter, typedSql standing in the template
                    string typedValue = null;
                    var typedSql = nameFilter;
                    var strQuery = itemTemplate.Value;
                    var isRequiredField = itemTemplate.IsRequiredField;

                    // dtFilters gets one column per filter caption and one row, and each filter
                    // writes its display value into row 0. Two filters with the same caption share
                    // a column, and the later value wins.
                    if (!dtFilters.Columns.Contains(itemTemplate.CaptionValue))
                        dtFilters.Columns.Add(itemTemplate.CaptionValue);

                    if (dtFilters.Rows.Count == 0)
                        dtFilters.Rows.Add();

                    // Each filter type looks up its control in tlpFilters by the filter's name and
                    // turns its state into the string value. Only SimpleText, SimpleNumber and
                    // NumberWithCondition also set typedValue, which sends the text to the server
                    // as a SQL parameter instead of putting it into the query text.
                    var type_filter = (EFilterType)itemTemplate.Type;

                    switch (type_filter)
                    {
                        //расширенный поиск
                        case EFilterType.ListItemsSingleStd:
                        case EFilterType.ListItemsSingleEx:
                            value = ((ComboBox)tlpFilters.Controls[name]).SelectedValue.ToString();
                            break;
                        case EFilterType.ListItemsSingleWithEmptyStd:
                        case EFilterType.ListItemsSingleWithEmptyEx:
                            //явно по значению
                            int.TryParse(((ComboBox)tlpFilters.Controls[name]).SelectedValue.ToString(), out int selectedValue);
                            value = selectedValue == 0 ? string.Empty : ((ComboBox)tlpFilters.Controls[name]).SelectedValue.ToString();
                            break;
                        case EFilterType.ListItemsSingleEnumerationStd:
                            // Enumeration filters use the visible text of the combo box, not its
                            // SelectedValue.
                            value = ((ComboBox)tlpFilters.Controls[name]).Text;
                            break;
                        //простой текст
                        case EFilterType.SimpleText:
                        case EFilterType.SimpleNumber:
                            value = ((KryptonTextBox)tlpFilters.Controls[name]).Text;
                            typedValue = value;
                            break;
                        case EFilterType.NumberWithCondition:
                            value = ((KryptonTextBox)tlpFilters.Controls[name]).Text;
                            // The comparison operator is stored in the Tag of the text box's first
                            // button spec. Example: tag '>=' and text '1,5' give the value '>=
                            // 1.5' for the filter table, typedValue '1.5' for the parameter, and
                            // typedSql '>= @Name' for the fragment.
                            var condition = ((KryptonTextBox)tlpFilters.Controls[name]).ButtonSpecs[0].Tag.ToString();
                            typedValue = value.Replace(",", ".");
                            typedSql = $"{condition} {nameFilter}";
                            if (value != string.Empty)
                                value = $"{condition} {value.Replace(",", ".")}";
                            break;
                        case EFilterType.Number:
                            value = ((NumericUpDown)tlpFilters.Controls[name]).Value.ToString();
                            break;
                        case EFilterType.TwoDateTime:
                            // A date range is a TableLayoutPanel with two pickers. The picker
                            // whose name contains StartDate fills @Name_Start with that day at
                            // 00:00:00, and the other fills @Name_End at 23:59:59. An unchecked
                            // picker puts in an empty string. value ends up holding the last
                            // picker's text, and that decides the empty check below.
                            foreach (Control tlpFilterControl in ((TableLayoutPanel)tlpFilters.Controls[name]).Controls)
                            {
                                if (tlpFilterControl is DateTimePicker)
                                {
                                    DateTimePicker dt = ((DateTimePicker)tlpFilterControl);
                                    if (dt.Name.Contains("StartDate"))
                                    {
                                        value = (dt.Checked) ? dt.Value.ToString("yyyy-MM-ddT00:00:00") : string.Empty;
                                        query = MethodsReports.ReplaceWholeWord(query, $"{nameFilter}_Start", value);

                                    }
                                    else
                                    {
                                        value = (dt.Checked) ? dt.Value.ToString("yyyy-MM-ddT23:59:59") : string.Empty;
                                        query = MethodsReports.ReplaceWholeWord(query, $"{nameFilter}_End", value);
                                    }
                                }
                            }

                            break;
                        case EFilterType.DateTimeFrom:
                            value = (((DateTimePicker)tlpFilters.Controls[name]).Checked) ?
                                ((DateTimePicker)tlpFilters.Controls[name]).Value.ToString("yyyy-MM-ddT00:00:00") : string.Empty;
                            break;
                        case EFilterType.DateTimeTo:
                            value = (((DateTimePicker)tlpFilters.Controls[name]).Checked) ?
                                ((DateTimePicker)tlpFilters.Controls[name]).Value.ToString("yyyy-MM-ddT23:59:59") : string.Empty;
                            break;
                        case EFilterType.MonthAndYear:
                            // This filter passes only the year, as digits.
                            value = (((DateTimePicker)tlpFilters.Controls[name]).Checked) ?
                                $"{((DateTimePicker)tlpFilters.Controls[name]).Value.Year}" : string.Empty;
                            break;
                        case EFilterType.TimeFrom:
                            // Time filters ignore Checked and always give a value, in 24-hour
                            // HH:mm:ss form.
                            value = ((DateTimePicker)tlpFilters.Controls[name]).Value.ToString("HH:mm:ss");
                            break;
                        case EFilterType.TimeTo:
                            value = ((DateTimePicker)tlpFilters.Controls[name]).Value.ToString("HH:mm:ss");
                            break;
                        case EFilterType.Interval_Integer_NonStrict_Inequality:
                        case EFilterType.Interval_Integer_Equally:
                        case EFilterType.Interval_Integer_Strict_Inequality:
                        case EFilterType.Interval_Float_NonStrict_Inequality:
                        case EFilterType.Interval_Float_Equally:
                        case EFilterType.Interval_Float_Strict_Inequality:
                        case EFilterType.ListItemsSingleDynamicStd:
                        case EFilterType.Interval_Decimal_NonStrict_Inequality:
                        case EFilterType.Interval_Decimal_Equally:
                        case EFilterType.Interval_Decimal_Strict_Inequality:
                        case EFilterType.Interval_Date_NonStrict_Inequality:
                        case EFilterType.Interval_Date_Equally:
                        case EFilterType.Interval_Date_Strict_Inequality:
                        case EFilterType.Interval_Time_NonStrict_Inequality:
                        case EFilterType.Interval_Time_Equally:
                        case EFilterType.Interval_Time_Strick_Inequality:
                        case EFilterType.Interval_DateTime_NonStrict_Inequality:
                        case EFilterType.Interval_DateTime_Equally:
                        case EFilterType.Interval_DateTime_Strict_Inequality:
                            // For interval types the text box only shows whether the filter is
                            // set. The value itself comes from the Value column of the variables
                            // row.
                            value = (string.IsNullOrWhiteSpace(((KryptonTextBox)tlpFilters.Controls[name]).Text)) ?
                                string.Empty : row["Value"].ToString();
                            objName = (type_filter == EFilterType.Interval_Date_NonStrict_Inequality
                                || type_filter == EFilterType.Interval_Date_Strict_Inequality) ? ((KryptonTextBox)tlpFilters.Controls[name]).Text : objName;
                            break;

                    }

                    //подход для первоначальной установки фильтрации для запроса
                    if (tlpFilters.Controls.ContainsKey($"chb{name}"))
                    {
                        // A companion check box named chb plus the filter name switches the
                        // filter's fragments on or off. When checked, it puts itemTemplate.Select
                        // into @Name_S and GroupBy into @Name_GB. When unchecked, it blanks both.
                        // If GroupBy is blank while the box is checked, @Name_GB stays in the
                        // query.
                        if (((CheckBox)tlpFilters.Controls[$"chb{name}"]).Checked)
                        {
                            query = MethodsReports.ReplaceWholeWord(query, $"{nameFilter}_S", itemTemplate.Select);

                            if (!string.IsNullOrWhiteSpace(itemTemplate.GroupBy))
                                query = MethodsReports.ReplaceWholeWord(query, $"{nameFilter}_GB", itemTemplate.GroupBy);
                        }
                        else
                        {
                            query = MethodsReports.ReplaceWholeWord(query, $"{nameFilter}_S", string.Empty);
                            query = MethodsReports.ReplaceWholeWord(query, $"{nameFilter}_GB", string.Empty);
                        }
                    }

                    //подход меняющий фильтрацию для запроса
                    if (tlpFilters.Controls.ContainsKey(name))
                    {
                        // Text boxes with button specs do the same by button state, with the sense
                        // reversed: an unchecked button inserts the fragments and a checked one
                        // blanks them. Any other state changes nothing, and each button is applied
                        // in turn.
                        var controlName = tlpFilters.Controls[name];

                        if (controlName is KryptonTextBox && ((KryptonTextBox)controlName).ButtonSpecs.Count > 0)
                            foreach (ButtonSpecAny buttonItems in ((KryptonTextBox)controlName).ButtonSpecs)
                            {
                                if (buttonItems != null)
                                {
                                    if (buttonItems.Checked == ButtonCheckState.Unchecked)
                                    {
                                        query = MethodsReports.ReplaceWholeWord(query, $"{nameFilter}_S", itemTemplate.Select);

                                        if (!string.IsNullOrWhiteSpace(itemTemplate.GroupBy))
                                            query = MethodsReports.ReplaceWholeWord(query, $"{nameFilter}_GB", itemTemplate.GroupBy);

                                    }
                                    else if (buttonItems.Checked == ButtonCheckState.Checked)
                                    {
                                        query = MethodsReports.ReplaceWholeWord(query, $"{nameFilter}_S", string.Empty);
                                        query = MethodsReports.ReplaceWholeWord(query, $"{nameFilter}_GB", string.Empty);
                                    }
                                }
                            }
                    }

                    // Only spaces are trimmed, so a tab or a newline still counts as a value.
                    value = value.Trim(' ');

                    // An empty required filter stops the build. A warning is logged, and the empty
                    // string makes ExecuteReport return without running anything. An empty
                    // optional filter removes @Name from the query and records an empty display
                    // value.
                    if (value == string.Empty)
                    {
                        if (isRequiredField)
                        {
                            AppLogs.MessageLog($"Поле [{itemTemplate.CaptionValue}] является обязательным для заполнения", ELogStatus.Warning, true);
                            return string.Empty;
                        }
                        else
                            query = MethodsReports.ReplaceWholeWord(query, nameFilter, string.Empty);

                        dtFilters.Rows[0][itemTemplate.CaptionValue] = value;
                    }
                    else
                    {
                        // A non-empty value goes into the query in one of three ways. Each way
                        // first fills the filter's own SQL fragment (itemTemplate.Value) and then
                        // replaces @Name in the main query with it. Dynamic lists use
                        // ReplaceWholeWord_Words, typed text becomes a parameter, and everything
                        // else is inserted as literal text.
                        if (itemTemplate.Type == (int)EFilterType.ListItemsSingleDynamicStd)
                        {
                            strQuery = MethodsReports.ReplaceWholeWord_Words(strQuery, nameFilter, value);
                            query = MethodsReports.ReplaceWholeWord(query, nameFilter, strQuery);
                        }
                        else if (typedValue != null)
                        {
                            // Inside a quoted literal of the template the parameter is joined to its parts: '%@Name%' gives '%' + @Name + '%'
                            queryParameters.Add(new System.Data.SqlClient.SqlParameter(nameFilter, typedValue.Trim(' ')));
                            // The regex matches each quoted literal in the fragment and treats a
                            // doubled '' as an escaped quote inside it. After that, whole-word
                            // @Name occurrences in the fragment become typedSql. The main query
                            // keeps @Name, and the parameter added above supplies its value.
                            strQuery = Regex.Replace(strQuery, "'(?:[^']|'')*'", m => MethodsReports.ReplaceWholeWord(m.Value, nameFilter, $"' + {nameFilter} + '"));
                            strQuery = MethodsReports.ReplaceWholeWord(strQuery, nameFilter, typedSql);
                            query = MethodsReports.ReplaceWholeWord(query, nameFilter, strQuery);
                        }
                        else
                        {
                            // Single quotes are doubled so the value stays inside a SQL string
                            // literal. Example: it's becomes it''s.
                            strQuery = MethodsReports.ReplaceWholeWord(strQuery, nameFilter, value.Replace("'", "''"));
                            query = MethodsReports.ReplaceWholeWord(query, nameFilter, strQuery);
                        }

                        // The trimmed display value, such as '>= 1.5' rather than the parameter
                        // text, is recorded under the caption only when the caption is not blank.
                        if (!string.IsNullOrWhiteSpace(itemTemplate.CaptionValue))
                        {
                            dtFilters.Rows[0][itemTemplate.CaptionValue] = value;
                        }
                    }
                }
            }

            // For typed filters the returned query still contains @Name, and the matching
            // SqlParameter objects are in queryParameters.
            return query;
        }
    }
}
