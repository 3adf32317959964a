/*
 * Drives a report preview form. On load it chooses a report template, either from a preset report
 * type name or from a position in the report-type menu, then builds the filters and switches the
 * layout between FastReport mode and grid mode. In grid mode the grid's BindingSource filter
 * combines the quick-search text with the column auto-filter conditions. After each rebinding, the
 * active-filter panel and the totals panel are rebuilt. Opening the report file, designing the
 * template and sending the query to the console all pass through RequestAccess first. Exports
 * write the bound DataTable to XML, CSV or an Excel workbook, and a context action prints a price
 * label for the good in the current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DataGridViewAutoFilter;
using FastReport;
using FastReport.Export.Html;
using FastReport.Export.Pdf;
using FastReport.Utils;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.TeltaRex.SpecialMethods;
using LormeVan.UI.DialogForms;

namespace LormeVan.UI.Reports
{
	public partial class FReportPreview_v2 : Form
	{
		private void FReportPreview_v2_Load(object sender, EventArgs e)
		{
			// DeserializingFilter runs here and again at the end of the handler, after
			// BuildFilters has recreated the filter controls.
			DeserializingFilter();
			// With no preset report type name, the template comes from menu position
			// CurrentTypeReport. A position of zero leaves the current template in place.
			if (string.IsNullOrWhiteSpace(reportType))
			{
				if (CurrentTypeReport > 0)
				{
					// A position past the end of the menu resets to zero and returns at once,
					// which skips BuildFilters and all the layout setup below.
					if (cmsTypeReport.Items.Count <= CurrentTypeReport)
					{
						CurrentTypeReport = 0;
						return;
					}
					foreach (object item in cmsTypeReport.Items)
					{
						((ToolStripMenuItem)item).Checked = false;
					}
					ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)cmsTypeReport.Items[CurrentTypeReport];
					toolStripMenuItem.Checked = true;
					khgReport.ValuesSecondary.Heading = toolStripMenuItem.Text;
					// CurrentTypeReport changes meaning here, from a menu position to the entry's
					// Tag. For example, position 2 with Tag 7 leaves both CurrentTypeReport and
					// CurrentIndex at 7.
					CurrentTypeReport = (int)toolStripMenuItem.Tag;
					// The template is matched by comparing its QueryNameValue with the menu
					// entry's text.
					template = templateReport.Template.FirstOrDefault((Template x) => x.QueryNameValue == toolStripMenuItem.Text);
					CurrentIndex = (int)toolStripMenuItem.Tag;
				}
			}
			else
			{
				khgReport.ValuesSecondary.Heading = reportType;
				template = templateReport.Template.FirstOrDefault((Template x) => x.QueryNameValue == reportType);
				// On the preset-name path, CurrentIndex takes CurrentTypeReport unchanged.
				CurrentIndex = CurrentTypeReport;
			}
			IsFastReports = template.IsFastReports;
			BuildFilters(CurrentIndex);
			IsFastReports = template.IsFastReports;
			btnEditTemplate.Visible = IsFastReports;
			tlpMain.SuspendLayout();
			// FastReport mode collapses grid-only row 2 and column 2 to zero. Grid mode gives them
			// 37 and 240 pixels.
			tlpMain.RowStyles[2].Height = (IsFastReports ? 0 : 37);
			tlpMain.ColumnStyles[2].Width = (IsFastReports ? 0 : 240);
			tlpMain.ResumeLayout();
			ktbSearch.Visible = !IsFastReports;
			bshgOptions.Visible = false;
			bshgExport.Visible = false;
			bshgPrint.Visible = false;
			khgInfo.Visible = !IsFastReports;
			khgSelectFilter.Visible = false;
			// Column 3 holds the selected-filter panel. It stays hidden until
			// dgvReport_DataBindingComplete finds an active filter.
			tlpMain.ColumnStyles[3].Width = 0f;
			DeserializingFilter();
		}

		private void OpenFile()
		{
			// Process.Start hands this path to the shell, so the file opens in its associated
			// program.
			Process.Start(AppDomain.CurrentDomain.BaseDirectory + "Reports\\" + ReportFile);
		}

		private void btnShowFile_Click(object sender, EventArgs e)
		{
			if (RequestAccess())
			{
				OpenFile();
			}
		}

		private void DesignReport()
		{
			if (RequestAccess())
			{
				IsDesigner = true;
				ExecuteReport();
			}
		}

		private void btnEditTemplate_Click(object sender, EventArgs e)
		{
			DesignReport();
		}

		/// <summary>
		/// Administrators pass without a prompt. Anyone else must confirm in FAuthorization, and
		/// the returned AccessRoleID must be 1. A cancelled dialog returns false without a message,
		/// while a wrong role logs a warning and returns false.
		/// </summary>
		private bool RequestAccess()
		{
			if (CurrentSettings_v2.ActiveUser.Role == ERoleName.Администратор)
			{
				return true;
			}
			using FAuthorization fAuthorization = new FAuthorization(isRequestAccess: true);
			if (fAuthorization.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}
			var AccessRoleID=fAuthorization.AccessRoleID;
			if (AccessRoleID != 1)
			{
				AppLogs.MessageLog("Не достаточно прав для запуска #$%^&", ELogStatus.Warning, true);
				return false;
			}
			return true;
		}

		private void FReportPreview_v2_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+B offers actions on the report file after an access check. Ctrl+D opens the
			// template designer through DesignReport.
			if (e.Control && e.KeyCode == Keys.B)
			{
				if (!RequestAccess())
				{
					return;
				}
				string filepath = AppDomain.CurrentDomain.BaseDirectory + "Reports\\" + ReportFile;
				// Only three results act: Yes opens Explorer with the file selected, Cancel opens
				// the file itself, and Ignore sends the built query to the console. Any other
				// result does nothing.
				switch (MessageExtra.ShowQuestion_AllButtons(this, "Открыть отчет", "Выберите, что вы хотите сделать с отчетом?", "Открыть папку", "Откроет папку с отчетом, выделит выбранный файл", "", "", "Открыть файл", "Откроет файл отчета в текстовом редакторе", "Открыть сформированный запрос в консоли", "Откроется приложение TeltaRex Console с запросом из отчета", "", "", "", "", "", "", "", "", "", ""))
				{
				case DialogResult.Yes:
					Process.Start("explorer.exe", $"/select,\"{filepath}\"");
					break;
				case DialogResult.Cancel:
					OpenFile();
					break;
				case DialogResult.Ignore:
					{
						IEnumerable<string> commandLineArgs = Environment.GetCommandLineArgs().Skip(1);
						// The file name has minute precision, e.g. a query built at 14:05 ends in
						// _14_05.midc. A second query in the same minute overwrites the first.
						string queryFile = Paths.GetPathConsole + "\\" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm") + ".midc";
						File.WriteAllText(queryFile, BuildQuery().ToString());
						// The application's own arguments, without the executable path, are passed
						// on with the query file appended last. They are joined by single spaces.
						List<string> source = commandLineArgs.ToList();
						source.Add(queryFile);
						commandLineArgs = source;
						Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\Console.exe", commandLineArgs == null ? string.Empty : string.Join(" ", commandLineArgs));
						break;
					}
				default:
					return;
				}
			}
			else if (e.Control && e.KeyCode == Keys.D)
			{
				DesignReport();
			}
		}

		/// <summary>
		/// Each filter control is reset. Controls inside a Panel have only their UI cleared.
		/// Standalone combo boxes, text boxes and date pickers also write 0, "" or the current time
		/// into their bsVariables row.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			foreach (Control control in tlpFilters.Controls)
			{
				if (control is Panel)
				{
					foreach (Control control2 in control.Controls)
					{
						if (control2 is ComboBox)
						{
							((ComboBox)control2).SelectedIndex = 0;
						}
						else if (control2 is KryptonTextBox)
						{
							control2.Text = "";
						}
					}
				}
				else if (control is ComboBox)
				{
					// Find returns the row position by Name, and Position must be set before
					// Current is edited. If a name has no row, the loop breaks, so controls after
					// it keep their values.
					int variableIndex = bsVariables.Find("Name", control.Name);
					if (variableIndex == -1)
					{
						break;
					}
					bsVariables.Position = variableIndex;
					((DataRowView)bsVariables.Current)["Value"] = 0;
					bsVariables.EndEdit();
					((ComboBox)control).SelectedIndex = 0;
				}
				else if (control is KryptonTextBox)
				{
					// When the active user has a nonzero ObjectID, the "Object" text box is
					// skipped and keeps its value.
					if (CurrentSettings_v2.ActiveUser.ObjectID != 0 && control.Name == "Object")
					{
						continue;
					}
					int variableIndex = bsVariables.Find("Name", control.Name);
					if (variableIndex == -1)
					{
						break;
					}
					bsVariables.Position = variableIndex;
					((DataRowView)bsVariables.Current)["Value"] = "";
					bsVariables.EndEdit();
					control.Text = "";
				}
				else if (control is DateTimePicker)
				{
					int variableIndex = bsVariables.Find("Name", control.Name);
					if (variableIndex == -1)
					{
						break;
					}
					bsVariables.Position = variableIndex;
					((DataRowView)bsVariables.Current)["Value"] = DateTime.Now.ToString();
					bsVariables.EndEdit();
					control.Text = DateTime.Now.ToString();
				}
			}
		}

		/// <summary>
		/// Runs after every grid rebinding. It clears the selected-filter panel, rebuilds it from
		/// the auto-filter state and then refreshes the totals. An empty filter status hides the
		/// panel.
		/// </summary>
		private void dgvReport_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			string filterStatus = DataGridViewAutoFilterColumnHeaderCell.GetFilterStatus((DataGridView)sender);
			pnlSelectFilter.Controls.Clear();
			if (string.IsNullOrWhiteSpace(filterStatus))
			{
				khgSelectFilter.Visible = false;
				tlpMain.ColumnStyles[3].Width = 0f;
				UpdateTotal();
				return;
			}
			filterStatus = filterStatus + "\n(" + Lang.ОчиститьВсеФильтры + ")";
			// Both entries dock at the bottom, so the status text with its "clear all filters"
			// line ends up beneath the per-column entries.
			AddLabel(DockStyle.Bottom, isButton: true);
			AddLinkLabel(filterStatus, DockStyle.Bottom);
			// Per-column entries are added only when the BindingSource actually has a non-empty
			// Filter.
			if (!string.IsNullOrWhiteSpace(((BindingSource)((DataGridView)sender).DataSource).Filter))
			{
				DataGridViewAutoFilterColumnHeaderCell.GetFilter((DataGridView)sender, out var af);
				foreach (DataGridViewAutoFilterColumnHeaderCell.ValueFilter item in af)
				{
					// The auto-filter header carries the column name, possibly padded with spaces.
					// When a grid column with that name exists, its visible HeaderText replaces
					// the name.
					string columnName = item.header.Trim(' ');
					DataGridViewColumn dataGridViewColumn = dgvReport.Columns[columnName];
					if (dataGridViewColumn != null)
					{
						item.header = dataGridViewColumn.HeaderText;
					}
					AddLabel(DockStyle.Top, isButton: true);
					AddLabel(item.header, null, DockStyle.Top, "", isButton: true, item.expression + " " + item.value);
				}
				khgSelectFilter.Visible = true;
				// 30 pixels when collapsed and 240 when expanded, the same widths
				// khgSelectFilter_CollapsedChanged uses.
				tlpMain.ColumnStyles[3].Width = (khgSelectFilter.Collapsed ? 30 : 240);
			}
			UpdateTotal();
		}

		/// <summary>
		/// Refreshes labels inside the Panels of tlpRight. lblRowCount shows bsReport.Count, which
		/// is the number of rows after filtering.
		/// </summary>
		private void UpdateTotal()
		{
			if (template.Columns == null)
			{
				return;
			}
			IEnumerable<ColumnsProperties> enumerable = template.Columns.Where((ColumnsProperties x) => x.IsTotal);
			foreach (object control in tlpRight.Controls)
			{
				if (!(control is Panel))
				{
					continue;
				}
				Panel panel = (Panel)control;
				foreach (object control2 in panel.Controls)
				{
					if (!(control2 is KryptonLabel))
					{
						continue;
					}
					KryptonLabel kryptonLabel = (KryptonLabel)control2;
					if (kryptonLabel.Name == "lblRowCount")
					{
						kryptonLabel.Values.ExtraText = Lang.Строк;
						kryptonLabel.Values.Text = string.Format("{0}", bsReport.Count);
					}
					else if (enumerable != null && enumerable.Count() != 0)
					{
						string columnName = string.Empty;
						// Other labels carry a total column's header text in Tag. It is resolved
						// to a column name through the template, or else used directly as a grid
						// column name. A label matching neither is left unchanged.
						ColumnsProperties columnsProperties = enumerable.FirstOrDefault((ColumnsProperties x) => x.HeaderTextValue == kryptonLabel.Tag.ToString());
						if (columnsProperties == null)
						{
							DataGridViewColumn dataGridViewColumn = dgvReport.Columns[kryptonLabel.Tag.ToString()];
							if (dataGridViewColumn == null)
							{
								continue;
							}
							columnName = dataGridViewColumn.Name;
						}
						else
						{
							columnName = columnsProperties.Name;
						}
						kryptonLabel.Values.ExtraText = string.Format("{0}", kryptonLabel.Tag);
						kryptonLabel.Values.Text = string.Format("{0}", CalcTotalColumn(columnName));
					}
				}
			}
		}

		private void ktbSearch_TextChanged(object sender, EventArgs e)
		{
			string searchText = "";
			if (dgvReport == null)
			{
				return;
			}
			if (string.IsNullOrWhiteSpace(ktbSearch.Text))
			{
				FilterBuilder(searchText);
				UpdateTotal();
				return;
			}
			// Quotes are doubled so the value stays inside the expression literal, e.g. O'Neil
			// becomes O''Neil.
			string searchValue = ktbSearch.Text.Replace("'", "''");
			// Builds one LIKE test per grid column joined by OR. Each column is converted to a
			// string, so numbers and dates match too. For text 5 on columns A and B: Convert([A],
			// System.String) LIKE '%5%' OR Convert([B], System.String) LIKE '%5%'.
			foreach (DataGridViewColumn column in dgvReport.Columns)
			{
				if (searchText == "")
				{
					searchText = $"Convert([{column.Name}], System.String) LIKE '%{searchValue}%'";
				}
				else
				{
					searchText = $"{searchText} OR Convert([{column.Name}], System.String) LIKE '%{searchValue}%'";
				}
			}
			FilterBuilder(searchText);
			UpdateTotal();
		}

		public void FilterBuilder(string SearchText)
		{
			try
			{
				string rowFilter = "";
				// The search clause is wrapped in parentheses so its ORs do not mix with the ANDed
				// column filters. The result looks like (A LIKE '%5%' OR B LIKE '%5%') AND <column
				// filter>.
				if (SearchText != "")
				{
					rowFilter = $"{SearchText}";
					rowFilter = "(" + rowFilter + ")";
				}
				DataGridViewAutoFilterColumnHeaderCell.GetFilter(dgvReport, out var af);
				foreach (DataGridViewAutoFilterColumnHeaderCell.ValueFilter item in af)
				{
					if (string.IsNullOrWhiteSpace(rowFilter))
					{
						rowFilter += item.strFilter;
					}
					else
					{
						rowFilter = rowFilter + " AND " + item.strFilter;
					}
				}
				((BindingSource)dgvReport.DataSource).Filter = rowFilter;
			}
			catch (Exception ex)
			{
				// An invalid filter expression only logs at Information level.
				AppLogs.MessageLog(ex, "Фильтрация в отчетё", ELogStatus.Information, false, true);
			}
		}

		private void dgvReport_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Returns when there is no current cell, because the header branch below reuses that
			// cell's row index.
			if (dgvReport.CurrentCell == null)
			{
				return;
			}
			if (e.Button == MouseButtons.Right)
			{
				// A right click on a cell selects it and opens the row menu. A right click on a
				// column header moves the current cell to that column in the same row, because
				// kcmColumnProp_Opening reads its colors from the current cell's column.
				if (e.RowIndex != -1)
				{
					dgvReport.CurrentCell = dgvReport[e.ColumnIndex, e.RowIndex];
					cmsMain.Show(Control.MousePosition);
				}
				else
				{
					dgvReport.CurrentCell = dgvReport[e.ColumnIndex, dgvReport.CurrentCell.RowIndex];
					kcmColumnProp.Show(Control.MousePosition);
				}
			}
			else
			{
				// A left click copies the cell value into ktbSelectedText. Clicks on headers are
				// ignored.
				if (e.RowIndex < 0 || e.ColumnIndex < 0)
				{
					return;
				}
				string cellText = dgvReport.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString();
				ktbSelectedText.Text = cellText;
			}
		}

		private void kcmColumnProp_Opening(object sender, CancelEventArgs e)
		{
			// isChangeColumn stays false while the pickers are loaded from the column. This stops
			// the SelectedColorChanged handlers from writing the same colors straight back.
			isChangeColumn = false;
			kcmBackColor.SelectedColor = dgvReport.Columns[dgvReport.CurrentCell.ColumnIndex].DefaultCellStyle.BackColor;
			kcmFontColor.SelectedColor = dgvReport.Columns[dgvReport.CurrentCell.ColumnIndex].DefaultCellStyle.ForeColor;
			isChangeColumn = true;
		}

		private void kcmBackColor_SelectedColorChanged(object sender, ColorEventArgs e)
		{
			if (isChangeColumn)
			{
				dgvReport.Columns[dgvReport.CurrentCell.ColumnIndex].DefaultCellStyle.BackColor = kcmBackColor.SelectedColor;
			}
		}

		private void kcmchbEnableAlternStyle_CheckedChanged(object sender, EventArgs e)
		{
			if (isChangeColumn)
			{
				// The alternating style is either the shared dgvStyle or null.
				// cmsOptionsGrid_Opening restores the check state by comparing against dgvStyle by
				// reference.
				dgvReport.AlternatingRowsDefaultCellStyle = (tsmiAlternativeRowColor.Checked ? dgvStyle : null);
			}
		}

		private void kcmFontColor_SelectedColorChanged(object sender, ColorEventArgs e)
		{
			if (isChangeColumn)
			{
				dgvReport.Columns[dgvReport.CurrentCell.ColumnIndex].DefaultCellStyle.ForeColor = kcmFontColor.SelectedColor;
			}
		}

		private void BuildTotalPanel_v2()
		{
			if (template.Columns == null)
			{
				return;
			}
			BindingSource bindingSource = (BindingSource)dgvReport.DataSource;
			if (bindingSource.DataSource == null)
			{
				return;
			}
			// For each template column that is marked IsTotal and exists in the bound DataTable, a
			// spacer and a total label are added, in template order.
			foreach (ColumnsProperties column in template.Columns)
			{
				if (((DataTable)bindingSource.DataSource).Columns.Contains(column.Name) && column.IsTotal)
				{
					AddLabel(DockStyle.Top, isButton: false);
					AddLabel(column.HeaderTextValue, CalcTotalColumn(column.Name), DockStyle.Top, "", isButton: false, "");
				}
			}
		}

		private void khgInfo_CollapsedChanged(object sender, EventArgs e)
		{
			tlpMain.SuspendLayout();
			if (khgInfo.Collapsed)
			{
				tlpMain.ColumnStyles[2].Width = 30f;
				khgInfo.HeaderPositionPrimary = VisualOrientation.Right;
				khgInfo.Text = Lang.ИнфопанельРазвернуть;
				btnInfoShow.Type = PaletteButtonSpecStyle.ArrowLeft;
				// Double-click expands the panel only while it is collapsed. The handler is
				// attached on collapse and detached on expand, so it is never subscribed twice.
				khgInfo.DoubleClick += KhgInfo_DoubleClick;
			}
			else
			{
				tlpMain.ColumnStyles[2].Width = 240f;
				khgInfo.HeaderPositionPrimary = VisualOrientation.Top;
				khgInfo.Text = Lang.Информация;
				btnInfoShow.Type = PaletteButtonSpecStyle.ArrowRight;
				khgInfo.DoubleClick -= KhgInfo_DoubleClick;
			}
			tlpMain.ResumeLayout();
		}

		private void khgSelectFilter_CollapsedChanged(object sender, EventArgs e)
		{
			tlpMain.SuspendLayout();
			if (khgSelectFilter.Collapsed)
			{
				tlpMain.ColumnStyles[3].Width = 30f;
				khgSelectFilter.HeaderPositionPrimary = VisualOrientation.Right;
				btnFilterShow.Type = PaletteButtonSpecStyle.ArrowLeft;
			}
			else
			{
				tlpMain.ColumnStyles[3].Width = 240f;
				khgSelectFilter.HeaderPositionPrimary = VisualOrientation.Top;
				btnFilterShow.Type = PaletteButtonSpecStyle.ArrowRight;
			}
			tlpMain.ResumeLayout();
		}

		private void KhgInfo_DoubleClick(object sender, EventArgs e)
		{
			khgInfo.Collapsed = !khgInfo.Collapsed;
		}

		private void khgSelectFilter_DoubleClick(object sender, EventArgs e)
		{
			// The arrow is set from the state before the toggle. khgSelectFilter_CollapsedChanged
			// then sets it again for the new state.
			btnFilterShow.Type = (khgSelectFilter.Collapsed ? PaletteButtonSpecStyle.ArrowLeft : PaletteButtonSpecStyle.ArrowRight);
			khgSelectFilter.Collapsed = !khgSelectFilter.Collapsed;
		}

		private void FReportPreview_v2_FormClosing(object sender, FormClosingEventArgs e)
		{
			SerializingFilter();
			SerializingTable();
		}

		private void cmsOptionsGrid_Opening(object sender, CancelEventArgs e)
		{
			if (dgvReport != null)
			{
				tsmiAlternativeRowColor.Checked = dgvReport.AlternatingRowsDefaultCellStyle == dgvStyle;
			}
		}

		private void tsmiOptionsGrid_Click(object sender, EventArgs e)
		{
			if (dgvReport == null)
			{
				return;
			}
			SerializingTable();
			// Looks up the stored settings entry whose UseReportType equals CurrentTypeReport.
			// With no such entry, nothing happens after SerializingTable.
			int reportTypeIndex = serData.FormReportPreview_v2.ListReportType.IndexOf(serData.FormReportPreview_v2.ListReportType.FirstOrDefault((TypeReport x) => x.UseReportType == CurrentTypeReport));
			TypeReport typeReport = ((reportTypeIndex == -1) ? null : serData.FormReportPreview_v2.ListReportType[reportTypeIndex]);
			if (typeReport != null)
			{
				FColumnProperties fColumnProperties = new FColumnProperties(typeReport.FormReportPreview);
				if (fColumnProperties.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// After OK, the edited settings replace the stored ones. The totals panel is
				// rebuilt with the row-count label named lblRowCount, which UpdateTotal looks for,
				// and DeserializingTable runs last.
				serData.FormReportPreview_v2.ListReportType[reportTypeIndex].FormReportPreview = fColumnProperties.FormReportPreview;
				pTotal.Controls.Clear();
				BuildTotalPanel_v2();
				AddLabel(DockStyle.Top, isButton: false);
				AddLabel(Lang.Строк, bsReport.Count, DockStyle.Top, "lblRowCount", isButton: false, "");
				DeserializingTable();
			}
		}

		private void tsmiExportXML_Click(object sender, EventArgs e)
		{
			try
			{
				// FilterIndex is 1-based and picks the XML entry in the save dialog. CSV uses 2
				// and Excel uses 3.
				sfdExport.FilterIndex = 1;
				if (!(sfdExport.ShowDialog() != DialogResult.OK))
				{
					((DataTable)bsReport.DataSource).WriteXml(sfdExport.FileName);
					AppLogs.MessageLog("Отчет успешно экспортирован.", ELogStatus.Information, true);
				}
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Возникла проблема при формировании экспорта. Пожалуйста обратитесь к специалисту.", ELogStatus.Warning, true, true);
			}
		}

		private void tsmiExportCSV_Click(object sender, EventArgs e)
		{
			try
			{
				sfdExport.FilterIndex = 2;
				if (sfdExport.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				string csv = DataExport.ToCsv((DataTable)bsReport.DataSource, false);
				if (csv != null)
				{
					// Written as UTF-8 through File.WriteAllText.
					File.WriteAllText(sfdExport.FileName, csv.ToString(), System.Text.Encoding.UTF8);
				}
				AppLogs.MessageLog("Отчет успешно экспортирован.", ELogStatus.Information, true);
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Возникла проблема при формировании экспорта. Пожалуйста обратитесь к специалисту.", ELogStatus.Warning, true, true);
			}
		}

		/// <summary>
		/// The workbook is built before the save dialog opens. Grid column i is read alongside
		/// table column i, hidden columns are skipped, and sheetColumn closes the gaps they leave.
		/// </summary>
		private void tsmiExportExcel_Click(object sender, EventArgs e)
		{
			try
			{
				using XLWorkbook xLWorkbook = new XLWorkbook();
				IXLWorksheet iXLWorksheet = xLWorkbook.Worksheets.Add("Sample Sheet");
				DataTable reportTable = (DataTable)bsReport.DataSource;
				reportTable = (DataTable)((BindingSource)dgvReport.DataSource).DataSource;

				int sheetColumn = 1;
				for (int i = 0; i <= reportTable.Columns.Count - 1; i++)
				{
					if (dgvReport.Columns[i].Visible)
					{
						iXLWorksheet.Cell(1, sheetColumn).Value = dgvReport.Columns[i].HeaderText;
						sheetColumn++;
					}
				}
				string sortedColumFieldName = ((dgvReport.SortedColumn != null) ? dgvReport.SortedColumn.Name : string.Empty);
				ListSortDirection sortDirection = ((dgvReport.SortOrder == System.Windows.Forms.SortOrder.Descending) ? ListSortDirection.Descending : ListSortDirection.Ascending);
				// A new DataView carries only the grid's sort order, not the BindingSource filter,
				// so all rows of the table are exported.
				DataView dataView = new DataView(reportTable);
				if (!string.IsNullOrEmpty(sortedColumFieldName))
				{
					dataView.Sort = sortedColumFieldName + ((sortDirection == ListSortDirection.Descending) ? " DESC" : " ASC");
				}
				DataTable sortedTable = dataView.ToTable();
				for (int j = 0; j <= sortedTable.Rows.Count - 1; j++)
				{
					sheetColumn = 1;
					for (int k = 0; k <= sortedTable.Columns.Count - 1; k++)
					{
						if (!dgvReport.Columns[k].Visible)
						{
							continue;
						}
						string cellText = sortedTable.Rows[j][k].ToString();
						// Each value is typed in order. A value shorter than 8 characters that
						// parses as a decimal becomes a number rounded to 3 places, e.g. "12.3456"
						// becomes 12.346. Otherwise a date on or after 1900-01-01 becomes a date.
						// Otherwise a value over 8 characters with a comma or dot becomes a
						// number. Everything else is text, so "12345678" and "0012345678" stay
						// text.
						if (cellText.Length < 8 && decimal.TryParse(cellText, out var number))
						{
							iXLWorksheet.Cell(j + 2, sheetColumn).SetDataType(XLDataType.Number);
							iXLWorksheet.Cell(j + 2, sheetColumn).SetValue(Math.Round(number, 3));
						}
						else if (DateTime.TryParse(cellText, out var dateValue))
						{
							if (dateValue >= Convert.ToDateTime("01.01.1900"))
							{
								iXLWorksheet.Cell(j + 2, sheetColumn).SetDataType(XLDataType.DateTime);
								iXLWorksheet.Cell(j + 2, sheetColumn).SetValue(dateValue);
							}
							else
							{
								iXLWorksheet.Cell(j + 2, sheetColumn).SetDataType(XLDataType.Text);
								iXLWorksheet.Cell(j + 2, sheetColumn).SetValue(cellText);
							}
						}
						else if (cellText.Length > 8 && decimal.TryParse(cellText, out number) && (cellText.Contains(",") || cellText.Contains(".")))
						{
							iXLWorksheet.Cell(j + 2, sheetColumn).SetDataType(XLDataType.Number);
							iXLWorksheet.Cell(j + 2, sheetColumn).SetValue(Math.Round(number, 3));
						}
						else
						{
							iXLWorksheet.Cell(j + 2, sheetColumn).SetDataType(XLDataType.Text);
							iXLWorksheet.Cell(j + 2, sheetColumn).SetValue(cellText);
						}
						sheetColumn++;
					}
				}
				sfdExport.FilterIndex = 3;
				if (!(sfdExport.ShowDialog() != DialogResult.OK))
				{
					xLWorkbook.SaveAs(sfdExport.FileName);
					AppLogs.MessageLog("Отчет успешно экспортирован.", ELogStatus.Information, true);
				}
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Возникла проблема при сохранении отчета. Обратитесь к специалисту.", ELogStatus.Warning, true, true);
			}
		}

		private void tsmiLabelPricePrint_Click(object sender, EventArgs e)
		{
			DataRowView currentRow = (DataRowView)bsReport.Current;
			if (currentRow == null)
			{
				AppLogs.ShowInfo(Lang.НетВыбранныхДанныхДляПечати);
				return;
			}
			// AttributeID is optional, but a GoodID column with a nonzero value is required.
			int attributeId = (currentRow.Row.Table.Columns.Contains("AttributeID") ? ((int)currentRow["AttributeID"]) : 0);
			int goodId = (currentRow.Row.Table.Columns.Contains("GoodID") ? ((int)currentRow["GoodID"]) : 0);
			if (goodId == 0)
			{
				AppLogs.ShowInfo("Данный элемент невозможно сформировать для печати");
				return;
			}
			TeltaRexData.LoadGoods(2, null);
			Good_v3 gd = TeltaRexData.Goods.FirstOrDefault((Good_v3 g) => g.ID == goodId);
			if (attributeId > 0)
			{
				GoodAttribute_v3 ga = TeltaRexData.Attributes.FirstOrDefault((GoodAttribute_v3 a) => a.ID == attributeId && a.GoodID == goodId);
				if (ga == null)
				{
					AppLogs.ShowInfo("Данный элемент невозможно сформировать для печати");
					return;
				}
				// The attribute takes its price from price group 2 when one exists. The good's
				// attribute list is then replaced with just this attribute, and both changes are
				// made on the objects held in TeltaRexData.
				ga.PriceOut = ga.Prices.FirstOrDefault((Price_v3 x) => x.PriceGroupID == 2)?.Price ?? ga.PriceOut;
				gd.Attributes = new List<GoodAttribute_v3>();
				gd.Attributes.Add(ga);
			}
			// The last argument passes the attribute ID. The preview flag is the inverse of
			// tsmiShowPreview.Checked.
			Reporting.PrintCurrentLabel(new PrintData
			{
				Goods = { gd }
			}, "#PriceTagDefault", !tsmiShowPreview.Checked, attributeId);
		}
	}
}
