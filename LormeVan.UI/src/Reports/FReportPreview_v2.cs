/*
 * Shows report rows in a grid with a filter panel and a totals panel, and keeps the grid layout
 * and filter values for each report type as indented JSON. Both save methods find or create the
 * TypeReport in serData whose UseReportType equals CurrentTypeReport. Each replaces only its own
 * part (column layout or filter values), then rewrites the whole serData to one file built from
 * the serialization path, the form's Name and the report file name. The restore methods read
 * serData as it stands and push the values back into dgvReport and the tlpFilters controls.
 * CalcTotalColumn and the AddLabel overloads build the totals strip, whose tagged labels
 * SerializingTable reads back to mark summed columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ClosedXML.Excel;
using DataGridViewAutoFilter;
using FastReport;
using FastReport.Preview;
using FastReport.Utils;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.UI;
using Newtonsoft.Json;

namespace LormeVan.UI.Reports;

public partial class FReportPreview_v2 : Form
{
	private FileInfo fileInf = null;

	/// <summary>
	/// Holds the saved state for every report type. Each save rewrites the whole object, so entries
	/// for other types are kept in the file.
	/// </summary>
	private SerializationData serData = null;

	private BindingSource bsReport = null;

	private string ReportFile = null;

	private Chart chart1;

	private bool isChangeColumn = false;

	/// <summary>
	/// Assigned as the grid's alternating row style when the saved IsAlternativeStyle flag is true,
	/// and removed (null) otherwise.
	/// </summary>
	private DataGridViewCellStyle dgvStyle = null;

	private DataTable dtVariables = null;

	/// <summary>
	/// Rows with Name and Value columns. Filter text boxes that carry a button keep their
	/// underlying value here, while the box shows only the display text.
	/// </summary>
	private BindingSource bsVariables = null;

	public TemplateReport templateReport = null;

	public Template template = null;

	public bool isReportDesigner = false;

	private Label lblFilterName;

	private NumericUpDown nudFilterValue;

	private DateTimePicker dtpFilterValue;

	private KryptonTextBox tbFilterValue;

	private ComboBox cbFilterValue;

	private CheckBox chbFilterName;

	private DataTable dtFilters = null;

	private List<System.Data.SqlClient.SqlParameter> queryParameters = null;

	private Form mainForm;

	public DataSet dsReport;

	private bool IsImageData;

	private bool IsGoodData = false;

	private DataGridView dgvReport;

	private string objName;

	/// <summary>
	/// When blank or whitespace, both restore methods switch CurrentTypeReport to the saved
	/// LastUseReportType.
	/// </summary>
	private string reportType = "";

	/// <summary>
	/// Win32 message numbers for the date-time picker's month calendar, sent through the
	/// SendMessage import below.
	/// </summary>
	private const int DTM_GETMONTHCAL = 4104;

	private const int MCM_SETCURRENTVIEW = 4102;

	private bool isLandScape;

	/// <summary>
	/// A single-row table with one column per totalled header, filled by the AddLabel overload that
	/// takes a total.
	/// </summary>
	private DataTable dtSumColumn;

	private IContainer components;

	private TableLayoutPanel tlpMain;

	private KryptonHeaderGroup khgFilter;

	private ButtonSpecHeaderGroup btnApply;

	private ButtonSpecHeaderGroup btnClear;

	private ButtonSpecHeaderGroup btnShow;

	private TableLayoutPanel tlpFilters;

	private ToolTip ttMain;

	private ToolTip ttComboText;

	private ButtonSpecHeaderGroup bshgTypeReport;

	private ContextMenuStrip cmsTypeReport;

	private KryptonHeaderGroup khgReport;

	private KryptonHeaderGroup khgInfo;

	private ButtonSpecHeaderGroup btnEditTemplate;

	private ButtonSpecHeaderGroup btnShowFile;

	private KryptonTextBox ktbSearch;

	private KryptonContextMenu kcmColumnProp;

	private KryptonContextMenuHeading kryptonContextMenuHeading1;

	private KryptonContextMenuColorColumns kcmBackColor;

	private KryptonContextMenuHeading kryptonContextMenuHeading2;

	private KryptonContextMenuColorColumns kcmFontColor;

	private ContextMenuStrip cmsMain;

	private ToolStripMenuItem tsmiOpenGood;

	private ToolStripMenuItem tsmiOpenPartner;

	private ToolStripMenuItem tsmiOpenObjects;

	private ToolStripMenuItem tsmiOpenOrganizations;

	private ToolStripMenuItem tsmiOpenUser;

	private ToolStripSeparator tsmiLine1;

	private ToolStripMenuItem tsmiOpenOperation;

	private ToolStripMenuItem tsmiCreateDocCopy;

	private ButtonSpecHeaderGroup btnInfoShow;

	private ButtonSpecHeaderGroup bshgOptions;

	private ContextMenuStrip cmsOptionsGrid;

	private ToolStripMenuItem tsmiOptionsGrid;

	private ToolStripMenuItem tsmiAlternativeRowColor;

	private Panel pFilter;

	private TableLayoutPanel tlpRight;

	private PictureBox pbPreview;

	private KryptonHeaderGroup khgSelectFilter;

	private ButtonSpecHeaderGroup btnFilterShow;

	private Panel panel1;

	private TableLayoutPanel tableLayoutPanel1;

	private Panel pnlSelectFilter;

	private PictureBox pictureBox1;

	private ButtonSpecHeaderGroup bshgPrint;

	private ButtonSpecHeaderGroup bshgExport;

	private ContextMenuStrip cmsPrint;

	private ToolStripMenuItem tsmiLabelPricePrint;

	private ToolStripMenuItem tsmiLabelPrint;

	private ToolStripMenuItem tsmiShowPreview;

	private ContextMenuStrip cmsExport;

	private ToolStripMenuItem tsmiTablePrint;

	private ToolStripMenuItem tsmiExportXML;

	private ToolStripMenuItem tsmiExportCSV;

	private ToolStripMenuItem tsmiExportExcel;

	private SaveFileDialog sfdExport;

	private KryptonHeaderGroup khgDiagram;

	private ButtonSpecHeaderGroup buttonSpecHeaderGroup2;

	private Panel pTotal;

	private Panel pnlDiagram;

	private ToolStripMenuItem tsmiCreateOperations;

	private ToolStripMenuItem tsmiOpenAttribute;

	private KryptonTextBox ktbSelectedText;

	private ButtonSpecAny baYandexSearch;

	public string[] TotalColumn { get; set; }

	public string[] HideColumn { get; set; }

	public string FinalQuery { get; set; }

	public bool IsFastReports { get; set; }

	public bool IsDiagram { get; set; }

	public Diagram Diagram { get; set; }

	public bool IsNoSortReports { get; set; }

	public bool IsNoFilters { get; set; }

	public string FastReportsName { get; set; }

	public bool IsDesigner { get; set; }

	/// <summary>
	/// Key matched against TypeReport.UseReportType when saving and restoring. SerializingTable
	/// saves only while it equals the grid's Tag.
	/// </summary>
	private int CurrentTypeReport { get; set; } = 0;


	private int CurrentIndex { get; set; } = 0;


	[DllImport("user32.dll", EntryPoint = "SendMessage")]
	private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

	private void GetTranslate()
	{
		((ButtonSpec)btnApply).Text = Lang.Сформировать;
		((ButtonSpec)btnClear).Text = Lang.Сброс;
		((ButtonSpec)bshgTypeReport).Text = Lang.Вид;
		tsmiOptionsGrid.Text = Lang.Настройки;
		tsmiAlternativeRowColor.Text = Lang.ЧередоватьЦветаСтрок;
		tsmiLabelPricePrint.Text = Lang.Ценник;
		tsmiLabelPrint.Text = Lang.Этикетка;
		tsmiTablePrint.Text = Lang.Таблица;
		tsmiShowPreview.Text = Lang.Предпросмотр;
		kryptonContextMenuHeading1.Text = Lang.ЦветСтолбца;
		kryptonContextMenuHeading2.Text = Lang.ЦветТекста;
		tsmiOpenGood.Text = Lang.ПоказатьТовар;
		tsmiOpenAttribute.Text = Lang.ПоказатьХарактеристику;
		tsmiOpenPartner.Text = Lang.ПоказатьПартнёра;
		tsmiOpenObjects.Text = Lang.ПоказатьОбъект;
		tsmiOpenOrganizations.Text = Lang.ПоказатьОрганизацию;
		tsmiOpenUser.Text = Lang.ПоказатьПользователя;
		tsmiOpenOperation.Text = Lang.ПоказатьОперацию;
		tsmiCreateDocCopy.Text = Lang.СоздатьНаОсновании;
		tsmiCreateOperations.Text = Lang.СоздатьОперацию;
		ktbSearch.CueHint.CueHintText = Lang.Поиск;
		((Control)(object)khgInfo).Text = Lang.Информация;
	}

	/// <summary>
	/// Saves the grid's column layout (visibility, order, width, colors, sum flag), the
	/// alternating-row option and the landscape flag under the current report type. Any exception
	/// is logged, not rethrown.
	/// </summary>
	public void SerializingTable()
	{
		try
		{
			// With no grid there is nothing to save, and no file is written.
			if (dgvReport == null)
			{
				return;
			}
			int tagReportType;
			// The grid's Tag must parse as an int. A non-numeric Tag ends the save silently, and a
			// null Tag throws inside the try and is only logged.
			if (!int.TryParse(dgvReport.Tag.ToString(), out tagReportType))
			{
				return;
			}
			// A grid built for a different report type is not saved under the current type.
			if (CurrentTypeReport != tagReportType)
			{
				return;
			}
			if (serData == null)
			{
				serData = new SerializationData();
			}
			if (serData.FormReportPreview_v2 == null)
			{
				serData.FormReportPreview_v2 = new FormReportPreview_v2();
			}
			if (serData.FormReportPreview_v2.ListReportType == null || !serData.FormReportPreview_v2.ListReportType.Any())
			{
				serData.FormReportPreview_v2.ListReportType = new List<TypeReport>();
			}
			// Index of the entry for the current type, or -1 when none matches yet.
			int reportTypeIndex = serData.FormReportPreview_v2.ListReportType.IndexOf(serData.FormReportPreview_v2.ListReportType.FirstOrDefault((TypeReport x) => x.UseReportType == CurrentTypeReport));
			TypeReport typeReport = ((reportTypeIndex != -1) ? serData.FormReportPreview_v2.ListReportType[reportTypeIndex] : null);
			// A new entry is appended and then looked up again so reportTypeIndex points at it.
			// Example: with entries for types 0 and 1 and current type 3, the new entry lands at
			// index 2.
			if (typeReport == null)
			{
				typeReport = new TypeReport();
				typeReport.UseReportType = CurrentTypeReport;
				serData.FormReportPreview_v2.ListReportType.Add(typeReport);
				reportTypeIndex = serData.FormReportPreview_v2.ListReportType.IndexOf(serData.FormReportPreview_v2.ListReportType.FirstOrDefault((TypeReport x) => x.UseReportType == CurrentTypeReport));
				typeReport = serData.FormReportPreview_v2.ListReportType[reportTypeIndex];
			}
			if (typeReport.FormReportPreview == null)
			{
				typeReport.FormReportPreview = new FormReportPreview();
			}
			// The column list is rebuilt from scratch on each save, so columns the grid no longer
			// has drop out of the file.
			typeReport.FormReportPreview.GridHeaderMenu = new List<DictMenu>();
			foreach (DataGridViewColumn column in dgvReport.Columns)
			{
				DictMenu dictMenu = new DictMenu
				{
					Name = column.Name,
					Checked = column.Visible,
					DisplayIndex = column.DisplayIndex,
					Width = column.Width
				};
				// Colors are stored as ARGB ints. An unset color (Color.Empty) gives 0, which
				// DeserializingTable treats as "leave the default".
				Color backColor = column.DefaultCellStyle.BackColor;
				dictMenu.BackColor = backColor.ToArgb();
				backColor = column.DefaultCellStyle.ForeColor;
				dictMenu.FontColor = backColor.ToArgb();
				DictMenu item = dictMenu;
				// A column counts as summed when pTotal holds a bottom-docked control whose Tag
				// equals the column's HeaderText. Only the text labels from AddLabel carry a Tag;
				// the separator strips do not.
				foreach (Control control in pTotal.Controls)
				{
					if (control.Dock == DockStyle.Bottom && control.Tag != null && control.Tag.ToString() == column.HeaderText)
					{
						item.IsSumColumn = true;
					}
				}
				typeReport.FormReportPreview.GridHeaderMenu.Add(item);
			}
			typeReport.FormReportPreview.IsAlternativeStyle = tsmiAlternativeRowColor.Checked;
			typeReport.FormReportPreview.IsLandScape = isLandScape;
			serData.FormReportPreview_v2.ListReportType[reportTypeIndex] = typeReport;
			string value = JsonConvert.SerializeObject(serData, Formatting.Indented);
			File.WriteAllText(Paths.GetPathSerialization + Name + Path.GetFileName(ReportFile), value);
		}
		catch (Exception ex)
		{
			AppLogs.MessageLog(ex, "Ошибка сериализация формы прeдпросмотра отчета.", ELogStatus.Error, false, true);
		}
	}

	/// <summary>
	/// Saves the current filter control values under the current report type and rewrites the file.
	/// Errors are logged, not rethrown.
	/// </summary>
	public void SerializingFilter()
	{
		try
		{
			if (serData == null)
			{
				serData = new SerializationData();
			}
			if (serData.FormReportPreview_v2 == null)
			{
				serData.FormReportPreview_v2 = new FormReportPreview_v2();
			}
			if (serData.FormReportPreview_v2.ListReportType == null || !serData.FormReportPreview_v2.ListReportType.Any())
			{
				serData.FormReportPreview_v2.ListReportType = new List<TypeReport>();
			}
			int reportTypeIndex = serData.FormReportPreview_v2.ListReportType.IndexOf(serData.FormReportPreview_v2.ListReportType.FirstOrDefault((TypeReport x) => x.UseReportType == CurrentTypeReport));
			TypeReport typeReport = ((reportTypeIndex != -1) ? serData.FormReportPreview_v2.ListReportType[reportTypeIndex] : null);
			if (typeReport == null)
			{
				typeReport = new TypeReport();
				typeReport.UseReportType = CurrentTypeReport;
				serData.FormReportPreview_v2.ListReportType.Add(typeReport);
				reportTypeIndex = serData.FormReportPreview_v2.ListReportType.IndexOf(serData.FormReportPreview_v2.ListReportType.FirstOrDefault((TypeReport x) => x.UseReportType == CurrentTypeReport));
				typeReport = serData.FormReportPreview_v2.ListReportType[reportTypeIndex];
			}
			int variableIndex = -1;
			// The filter list is replaced, not merged, so only the controls present now are saved.
			typeReport.FormReportFilter = new FormReportFilter();
			typeReport.FormReportFilter.ListValues = new List<ListValue>();
			typeReport.UseReportType = CurrentTypeReport;
			foreach (Control control in tlpFilters.Controls)
			{
				// Labels are captions and hold no filter value.
				if (control is Label)
				{
					continue;
				}
				if (control is KryptonTextBox)
				{
					// A text box without a button spec named "kbs" plus its Name is plain free
					// text, so only its text is saved.
					if (((ButtonSpecCollection<ButtonSpecAny>)(object)((KryptonTextBox)control).ButtonSpecs)["kbs" + control.Name] == null)
					{
						typeReport.FormReportFilter.ListValues.Add(new ListValue
						{
							Name = control.Name,
							Value = control.Text
						});
						continue;
					}
					// For a box with a button, the matching bsVariables row supplies ValueAdv.
					// This moves bsVariables.Position as a side effect, and nothing is saved when
					// no row has that Name.
					variableIndex = bsVariables.Find("Name", control.Name);
					if (variableIndex != -1)
					{
						bsVariables.Position = variableIndex;
						typeReport.FormReportFilter.ListValues.Add(new ListValue
						{
							Name = control.Name,
							Value = control.Text,
							ValueAdv = ((DataRowView)bsVariables.Current)["Value"].ToString()
						});
					}
				}
				else if (control is DateTimePicker)
				{
					// The date is saved with ToString in the current culture and read back with
					// Convert.ToDateTime. IsVisible carries the picker's Checked state.
					typeReport.FormReportFilter.ListValues.Add(new ListValue
					{
						Name = control.Name,
						Value = ((DateTimePicker)(object)control).Value.ToString(),
						IsVisible = ((DateTimePicker)(object)control).Checked
					});
				}
				else if (control is ComboBox)
				{
					// The selected index is stored, not the text, so a restore only matches if the
					// items keep the same order.
					typeReport.FormReportFilter.ListValues.Add(new ListValue
					{
						Name = control.Name,
						Value = ((ComboBox)(object)control).SelectedIndex.ToString()
					});
				}
				else if (control is CheckBox)
				{
					typeReport.FormReportFilter.ListValues.Add(new ListValue
					{
						Name = control.Name,
						Value = ((CheckBox)(object)control).Checked.ToString()
					});
				}
				else if (control is NumericUpDown)
				{
					typeReport.FormReportFilter.ListValues.Add(new ListValue
					{
						Name = control.Name,
						Value = ((NumericUpDown)(object)control).Value.ToString()
					});
				}
			}
			serData.FormReportPreview_v2.ListReportType[reportTypeIndex] = typeReport;
			string value = JsonConvert.SerializeObject(serData, Formatting.Indented);
			File.WriteAllText(Paths.GetPathSerialization + Name + Path.GetFileName(ReportFile), value);
		}
		catch (Exception ex)
		{
			AppLogs.MessageLog(ex, "Ошибка сериализация формы прeдпросмотра отчета.", ELogStatus.Error, false, true);
		}
	}

	/// <summary>
	/// Applies the saved column layout to dgvReport and rebuilds the total labels for summed
	/// columns. It expects the grid's columns and dtSumColumn to exist already; any exception is
	/// logged.
	/// </summary>
	private void DeserializingTable()
	{
		try
		{
			if (serData == null)
			{
				return;
			}
			if (serData.FormReportPreview_v2 == null)
			{
				return;
			}
			if (serData.FormReportPreview_v2.ListReportType == null || !serData.FormReportPreview_v2.ListReportType.Any())
			{
				return;
			}
			// This changes CurrentTypeReport, which later saves also use as their key.
			if (string.IsNullOrWhiteSpace(reportType))
			{
				CurrentTypeReport = serData.FormReportPreview_v2.LastUseReportType;
			}
			TypeReport typeReport = serData.FormReportPreview_v2.ListReportType.FirstOrDefault((TypeReport x) => x.UseReportType == CurrentTypeReport);
			if (typeReport == null)
			{
				return;
			}
			FormReportPreview formReportPreview = typeReport.FormReportPreview;
			if (formReportPreview == null)
			{
				return;
			}
			isLandScape = typeReport.FormReportPreview.IsLandScape;
			dgvReport.AlternatingRowsDefaultCellStyle = (formReportPreview.IsAlternativeStyle ? dgvStyle : null);
			// Columns are applied in ascending DisplayIndex order because setting one column's
			// index shifts the others. Example: saved A=0, B=1, C=2 applied in that order ends as
			// A, B, C.
			foreach (DictMenu item in (from x in formReportPreview.GridHeaderMenu
				orderby x.DisplayIndex
				select x).ToList())
			{
				// Saved columns that the grid no longer has are skipped.
				if (!dgvReport.Columns.Contains(item.Name))
				{
					continue;
				}
				dgvReport.Columns[item.Name].Visible = item.Checked;
				if (item.DisplayIndex >= 0)
				{
					dgvReport.Columns[item.Name].DisplayIndex = item.DisplayIndex;
				}
				// A layout saved without a width gets 100 pixels.
				dgvReport.Columns[item.Name].Width = ((!item.Width.HasValue) ? 100 : item.Width.Value);
				// Zero is read as "no color saved", matching Color.Empty at save time.
				if (item.BackColor.HasValue && item.BackColor.Value != 0)
				{
					dgvReport.Columns[item.Name].DefaultCellStyle.BackColor = Color.FromArgb(item.BackColor.Value);
				}
				if (item.FontColor.HasValue && item.FontColor.Value != 0)
				{
					dgvReport.Columns[item.Name].DefaultCellStyle.ForeColor = Color.FromArgb(item.FontColor.Value);
				}
				// A summed column gets a separator strip and then a label with its total. The
				// total is computed by column Name, while the label is tagged with HeaderText.
				if (item.IsSumColumn)
				{
					AddLabel(DockStyle.Bottom);
					AddLabel(dgvReport.Columns[item.Name].HeaderText, CalcTotalColumn(item.Name), DockStyle.Bottom);
				}
			}
			dgvReport.Refresh();
		}
		catch (Exception ex)
		{
			AppLogs.MessageLog(ex, "Ошибка десериализация формы прeдпросмотра отчета.", ELogStatus.Error, false, true);
		}
	}

	/// <summary>
	/// Restores filter control values for the current report type. There is no try/catch, so a bad
	/// stored value throws to the caller: an unparsable date, a combo index out of range, or a
	/// number outside the NumericUpDown limits.
	/// </summary>
	private void DeserializingFilter()
	{
		if (serData == null)
		{
			return;
		}
		if (serData.FormReportPreview_v2 == null)
		{
			return;
		}
		if (serData.FormReportPreview_v2.ListReportType == null || !serData.FormReportPreview_v2.ListReportType.Any())
		{
			return;
		}
		if (string.IsNullOrWhiteSpace(reportType))
		{
			CurrentTypeReport = serData.FormReportPreview_v2.LastUseReportType;
		}
		TypeReport typeReport = serData.FormReportPreview_v2.ListReportType.FirstOrDefault((TypeReport x) => x.UseReportType == CurrentTypeReport);
		if (typeReport == null)
		{
			return;
		}
		List<ListValue> listValues = typeReport.FormReportFilter?.ListValues;
		if (listValues == null || !listValues.Any())
		{
			return;
		}
		foreach (ListValue item in listValues)
		{
			// Saved filters with no control of that name are skipped.
			if (tlpFilters.Controls[item.Name] == null)
			{
				continue;
			}
			if (tlpFilters.Controls[item.Name] is KryptonTextBox)
			{
				// An empty ValueAdv marks a plain text filter, so only the text is restored.
				if (string.IsNullOrWhiteSpace(item.ValueAdv))
				{
					tlpFilters.Controls[item.Name].Text = item.Value;
					continue;
				}
				// While the active user has a nonzero ObjectID, the saved value for the filter
				// named Object is not restored.
				if (CurrentSettings_v2.ActiveUser.ObjectID != 0 && item.Name == "Object")
				{
					continue;
				}
				// Restores both the shown text and the underlying Value in the matching
				// bsVariables row. EndEdit commits the edited row.
				int variableIndex = bsVariables.Find("Name", item.Name);
				if (variableIndex != -1)
				{
					bsVariables.Position = variableIndex;
					tlpFilters.Controls[item.Name].Text = item.Value;
					((DataRowView)bsVariables.Current)["Value"] = item.ValueAdv;
					bsVariables.EndEdit();
				}
			}
			else if (tlpFilters.Controls[item.Name] is DateTimePicker)
			{
				((DateTimePicker)(object)tlpFilters.Controls[item.Name]).Value = Convert.ToDateTime(item.Value);
				((DateTimePicker)(object)tlpFilters.Controls[item.Name]).Checked = item.IsVisible;
			}
			else if (tlpFilters.Controls[item.Name] is ComboBox)
			{
				((ComboBox)(object)tlpFilters.Controls[item.Name]).SelectedIndex = Convert.ToInt32(item.Value);
			}
			else if (tlpFilters.Controls[item.Name] is CheckBox)
			{
				((CheckBox)(object)tlpFilters.Controls[item.Name]).Checked = Convert.ToBoolean(item.Value);
			}
			else if (tlpFilters.Controls[item.Name] is NumericUpDown)
			{
				((NumericUpDown)(object)tlpFilters.Controls[item.Name]).Value = Convert.ToDecimal(item.Value);
			}
		}
	}

	/// <summary>
	/// Sums every row of the grid's BindingSource that parses as a decimal in the current culture;
	/// empty or non-numeric cells are skipped. The DataSource must be a BindingSource of
	/// DataRowView items. Example: 1.2345, 2 and "abc" give 3.2345, which rounds to 3.234 (midpoint
	/// to even).
	/// </summary>
	private decimal CalcTotalColumn(string ColumnName)
	{
		decimal result = 0m;
		foreach (object datum in (BindingSource)dgvReport.DataSource)
		{
			if (decimal.TryParse(((DataRowView)datum)[ColumnName].ToString(), out var cellValue))
			{
				result += cellValue;
			}
		}
		return decimal.Round(result, 3);
	}

	/// <summary>
	/// Adds a separator to the totals panel, or to the filter panel when the flag is set.
	/// </summary>
	private void AddLabel(DockStyle dock = DockStyle.Top, bool isButton = false)
	{
		// The callers name the flag isButton: the filter panel's labels (pnlSelectFilter).
		bool isFilter = isButton;
		Label label = new Label
		{
			AutoSize = false,
			Height = 30,
			BackColor = Color.WhiteSmoke,
			BorderStyle = BorderStyle.FixedSingle,
			Dock = dock,
			Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
			Location = new Point(3, 3),
			Margin = new Padding(3, 3, 3, 0),
			TextAlign = ContentAlignment.MiddleRight
		};
		// These values replace the initializer's height, color and border, turning the label into
		// a 2-pixel dark gray divider with no text.
		label.Height = 2;
		label.BackColor = Color.DarkGray;
		label.BorderStyle = BorderStyle.None;
		if (!isFilter)
		{
			pTotal.Controls.Add(label);
		}
		else
		{
			pnlSelectFilter.Controls.Add(label);
		}
	}

	/// <summary>
	/// Adds a label showing headerText as extra text and the total (or txt) as its main text. It
	/// goes to pTotal, or to pnlSelectFilter when the flag is set.
	/// </summary>
	private void AddLabel(string headerText, decimal? totalSumRow, DockStyle dock = DockStyle.Top, string labelName = "", bool isButton = false, string txt = "")
	{
		bool isFilter = isButton;
		// Each header's total is stored once in row 0 of dtSumColumn. A later call with the same
		// header leaves the first value, and dtSumColumn must not be null when a total is given.
		if (totalSumRow.HasValue)
		{
			if (dtSumColumn.Rows.Count == 0)
			{
				dtSumColumn.Rows.Add();
			}
			if (!dtSumColumn.Columns.Contains(headerText))
			{
				dtSumColumn.Columns.Add(headerText);
				dtSumColumn.Rows[0][headerText] = totalSumRow;
			}
		}
		// The Tag set to headerText is what SerializingTable matches to mark a column as summed.
		KryptonLabel kryptonLabel = new KryptonLabel
		{
			AutoSize = false,
			Height = 30,
			BackColor = Color.WhiteSmoke,
			Dock = dock,
			Location = new Point(3, 3),
			Margin = new Padding(3, 3, 3, 0),
			Tag = headerText,
			LabelStyle = Krypton.Toolkit.LabelStyle.AlternateControl
		};
		// Far alignment places the text at the right and bottom of the label.
		kryptonLabel.StateCommon.ShortText.TextH = PaletteRelativeAlign.Far;
		kryptonLabel.StateCommon.ShortText.TextV = PaletteRelativeAlign.Far;
		kryptonLabel.StateCommon.LongText.Font = new Font("Verdana", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 204);
		kryptonLabel.StateCommon.ShortText.Font = new Font("Verdana", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 204);
		((Control)(object)kryptonLabel).TabIndex = 0;
		kryptonLabel.Values.ExtraText = headerText ?? "";
		// A null total interpolates to an empty string. A non-blank txt replaces the total as the
		// shown text.
		kryptonLabel.Values.Text = $"{totalSumRow}";
		if (!string.IsNullOrWhiteSpace(txt))
		{
			kryptonLabel.Values.Text = txt;
		}
		// The Name is set only when one is passed, so unnamed labels cannot be found by name in
		// the panel.
		if (!string.IsNullOrWhiteSpace(labelName))
		{
			((Control)(object)kryptonLabel).Name = labelName;
		}
		if (!isFilter)
		{
			pTotal.Controls.Add(kryptonLabel);
		}
		else
		{
			pnlSelectFilter.Controls.Add(kryptonLabel);
		}
	}
}
