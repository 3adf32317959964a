/*
 * Builds the report preview's filter panel when a report type is picked from the menu. The click
 * handler saves the current filter and table state, removes the grid and preview controls, and
 * checks the matching menu item, storing its tag as the last used report type. It then finds the
 * template for that item and calls BuildFilters, which adds one input row per filter to
 * tlpFilters. After that, the layout is switched between FastReport mode and grid mode, and saved
 * filter state is restored last. Link labels added to the select-filter panel clear the grid's
 * auto-filter when clicked.
 */
using DataGridViewAutoFilter;
using FastColoredTextBoxNS;
using FastReport.Utils;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.Properties;
using DorroTra;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ToolStripControlHost = System.Windows.Forms.ToolStripControlHost;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Windows.Forms;

namespace LormeVan.UI.Reports
{
	public partial class FReportPreview_v2 : Form
	{
		/// <summary>
		/// Добавление элемента в панель фильтров
		/// </summary>
		/// <param name="headerText">Текст</param>
		/// <param name="dock">Привязка контрола</param>
		private void AddLinkLabel(String headerText, DockStyle dock)
		{
			// Each label has a fixed height of 30 and keeps headerText in Tag; a null headerText
			// is shown as an empty string.
			KryptonLinkLabel linkTotal = new KryptonLinkLabel
			{
				AutoSize = false,
				Height = 30,
				BackColor = Color.WhiteSmoke,
				Dock = dock,
				Location = new Point(3, 3),
				Margin = new Padding(3, 3, 3, 0),
				Tag = headerText,
				LabelStyle = LabelStyle.NormalControl
			};

			// Short text is centred both ways; long text keeps the palette's alignment.
			linkTotal.StateCommon.ShortText.TextH = PaletteRelativeAlign.Center;
			linkTotal.StateCommon.ShortText.TextV = PaletteRelativeAlign.Center;

			// Long text is bold and underlined, while short text is only underlined.
			linkTotal.StateCommon.LongText.Font = new Font("Verdana", 7.8F, FontStyle.Underline | FontStyle.Bold, GraphicsUnit.Point, 204);
			linkTotal.StateCommon.ShortText.Font = new Font("Verdana", 7.8F, FontStyle.Underline, GraphicsUnit.Point, 204);

			linkTotal.StateCommon.LongText.Color1 = Color.Blue;
			linkTotal.TabIndex = 0;
			linkTotal.Values.ExtraText = headerText ?? "";
			// Every label shares this handler, so clicking any label clears all auto-filters
			// rather than one column's filter.
			linkTotal.Click += LabelTotal_Click;

			pnlSelectFilter.Controls.Add(linkTotal);
		}
		private void LabelTotal_Click(object sender, EventArgs e)
		{
			DataGridViewAutoFilterTextBoxColumn.RemoveFilter(dgvReport);
		}


		#region Формирование фильтров динамически 
		/// <summary>
		/// Сигнал при клике в выпадающем меню. Выбор другого типа меню
		/// и динамжческое создания фильтров.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiTypeReport_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// State must be saved before the controls are cleared below, or the previous report
			// type's filter and table values would be lost.
			SerializingFilter();
			SerializingTable();

			pTotal.Controls.Clear();

			tlpRight.RowStyles[1].Height = 0;
			dgvReport = null;
			bsReport = new BindingSource();

			bshgOptions.Visible = false;
			bshgExport.Visible = false;
			bshgPrint.Visible = false;

			// Grid and preview controls are taken out of the panel so that the next report can add
			// its own.
			foreach (Control control in khgReport.Panel.Controls)
			{
				if (control is DataGridView) khgReport.Panel.Controls.Remove(control);
				if (control is FastReport.Preview.PreviewControl) khgReport.Panel.Controls.Remove(control);
				if (control is FPreviewFastReport) khgReport.Panel.Controls.Remove(control);
			}

			// Menu items are matched to the clicked item by Text; each item's Tag must hold a
			// boxed int, or the cast throws.
			foreach (ToolStripMenuItem tsmi in cmsTypeReport.Items)
			{

				if (tsmi.Text != e.ClickedItem.Text)
				{
					tsmi.Checked = false;
					continue;
				}

				tsmi.Checked = true;
				khgReport.ValuesSecondary.Heading = tsmi.Text;

				CurrentTypeReport = (int)tsmi.Tag;
				//Сохраняем номер типа отчета
				if (serData == null) serData = new SerializationData();
				if (serData.FormReportPreview_v2 == null) serData.FormReportPreview_v2 = new FormReportPreview_v2();
				serData.FormReportPreview_v2.LastUseReportType = (int)tsmi.Tag;
			}

			// The template index comes from the clicked item's Tag, not the loop position. If no
			// QueryNameValue matches, BuildFilters is skipped and the previous template stays in
			// use.
			foreach (Template item in templateReport.Template.ToArray())
			{
				if (item.QueryNameValue == e.ClickedItem.Text)
				{
					CurrentIndex = (int)e.ClickedItem.Tag;
					BuildFilters(CurrentIndex);
					break;
				}
			}

			// template is the field assigned inside BuildFilters.
			IsFastReports = template.IsFastReports;

			btnEditTemplate.Visible = IsFastReports;

			tlpMain.SuspendLayout();
			// FastReport mode collapses row 2 (normally 37) and column 2 (normally 240); column 3
			// is zeroed in both modes.
			tlpMain.RowStyles[2].Height = IsFastReports ? 0 : 37;
			tlpMain.ColumnStyles[2].Width = IsFastReports ? 0 : 240;

			tlpMain.ResumeLayout();

			ktbSearch.Visible = !IsFastReports;
			khgInfo.Visible = !IsFastReports;
			khgSelectFilter.Visible = false;
			tlpMain.ColumnStyles[3].Width = 0;

			// Restoring runs after the filters are rebuilt, so saved values land on the new
			// controls.
			DeserializingFilter();
		}
		/// <summary>
		/// row is the next free row in tlpFilters; it advances once per created filter, or six
		/// times for a quarter filter.
		/// </summary>
		private void BuildFilters(Int32 queryIndex = 0)
		{
			// Для построения фильтров
			Int32 row = 0;
			dtVariables.Rows.Clear();
			tlpFilters.Controls.Clear();
			tlpFilters.RowCount = 1;

			template = templateReport.Template[queryIndex];
			var filters = templateReport.Template[queryIndex].Filters;
			FastReportsName = templateReport.Template[queryIndex].FastReportsName;
			IsNoFilters = templateReport.Template[queryIndex].NoFilters;

			// Each filter adds 29 pixels on top of a base of 91; for example, three filters give
			// 28*3 + 87 + 3 + 4 = 178.
			this.Height = 28 * filters.Count + 87 + filters.Count + 4;

			foreach (TemplateFilters item in filters)
			{
				Boolean isTotalExpression = false;
				// Check boxes get no separate label. Select being non-blank marks the filter as a
				// total expression.
				if (item.Type != (int)EFilterType.CheckBox) CreateLabel(item, row, "");
				isTotalExpression = !String.IsNullOrWhiteSpace(item.Select);

				// Фильтры
				switch ((EFilterType)item.Type)
				{
					case EFilterType.ComboBoxByReferance:
						// Unlike the text-box-button types below, this one does not pass true as
						// the fourth argument.
						CreateTextBoxButton(item, row, filters.IndexOf(item), isTotalExpression: isTotalExpression);
						row++;
						break;
					case EFilterType.NumberBox:
						CreateTextBoxNumeric(item, row, filters.IndexOf(item));
						row++;
						break;
					case EFilterType.NumberBoxIntevalC:
						CreateTextBoxNumericEquality(item, row, filters.IndexOf(item));
						row++;
						break;
					case EFilterType.NumberBoxInterval:
						CreateNumeric(item, row, filters.IndexOf(item));
						row++;
						break;
					case EFilterType.DateBox:
					case EFilterType.DateBoxBegEnd:
						CreateDateBox(item, row, filters.IndexOf(item));
						row++;
						break;
					case EFilterType.DateBoxKvartal:
						CreateKvartalBox(item, row, filters.IndexOf(item));
						// A quarter box takes six table rows, so the counter skips ahead by six.
						row = row + 6;
						break;
					case EFilterType.DateBoxYear:
						CreateDateBoxYear(item, row, filters.IndexOf(item));
						row++;
						break;
					case EFilterType.TimeBox:
					case EFilterType.TimeBoxBegEnd:
						CreateTimeBox(item, row, filters.IndexOf(item));
						row++;
						break;
					case EFilterType.ComboBoxList:
						CreateComboBoxType(item, row, filters.IndexOf(item));
						row++;
						break;
					case EFilterType.ComboBoxListQuery:
						CreateComboBoxTypeQuery(item, row, filters.IndexOf(item));
						row++;
						break;
					case EFilterType.CheckBox:
						CreateCheckBox(item, row, 1, filters.IndexOf(item));
						row++;
						break;

					// A type with no case here creates only its label and leaves row unchanged, so
					// the next filter is placed in the same row.
					case EFilterType.TextBoxButton:               //100,
					case EFilterType.TextBoxButtonIncludeExclude:  //102,
					case EFilterType.TextBoxButton1:               //200,
					case EFilterType.TextBoxButtonIncludeExclude1: //202,
					case EFilterType.TextBoxButton2:               //300,
					case EFilterType.TextBoxButtonIncludeExclude2: //302,
					case EFilterType.TextBoxButton3:               //400,
					case EFilterType.TextBoxButtonIncludeExclude3: //402,
					case EFilterType.TextBoxButton4:               //500,
					case EFilterType.TextBoxButtonIncludeExclude4: //502,
					case EFilterType.TextBoxButton5:               //600,
					case EFilterType.TextBoxButtonIncludeExclude7:	//602
					CreateTextBoxButton(item, row, filters.IndexOf(item), true, isTotalExpression: isTotalExpression);
						row++;
						break;
					case EFilterType.TextBoxBegEnd:               //101,
					case EFilterType.TextBoxBegEnd1:              //201,
					case EFilterType.TextBoxBegEndIncludeExclude1: //203,
					case EFilterType.TextBoxBegEnd2:              //301,
					case EFilterType.TextBoxBegEnd3:              //401,
					case EFilterType.TextBoxBegEnd4:              //501,
                    case EFilterType.TextBoxBegEnd7:              //601,
						CreateTextBoxButton(item, row, filters.IndexOf(item), true, isTotalExpression: isTotalExpression);
						row++;
						break;
					case EFilterType.ComboBoxListData:
					case EFilterType.ComboBoxListDataQuery:
					case EFilterType.ComboBoxListDataType:
						CreateComboBoxTypeData(item, row, filters.IndexOf(item));
						row++;
						break;
				}

				// Only the first row style is set, and each filter overwrites it. The final height
				// is therefore 50 if the last filter is DateBoxBegEnd and 30 otherwise, and it is
				// left unchanged when there are no filters.
				if (item.Type == (int)EFilterType.DateBoxBegEnd)
				{
					tlpFilters.RowStyles[0].SizeType = SizeType.Absolute;
					tlpFilters.RowStyles[0].Height = 50;
				}
				else
				{
					tlpFilters.RowStyles[0].SizeType = SizeType.Absolute;
					tlpFilters.RowStyles[0].Height = 30;
				}

			}

			// One extra row is kept after the last filter row.
			tlpFilters.RowCount = row + 1;
		}
		/// <summary>
		/// The clicked control is passed to OpenForm as it is.
		/// </summary>
		private void btn_Click(object sender, EventArgs e)
		{
			OpenForm(sender);
		}

		#endregion
	}
}
