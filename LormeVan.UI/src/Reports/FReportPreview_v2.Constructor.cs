using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;

namespace LormeVan.UI.Reports;

public partial class FReportPreview_v2 : Form
{
	/// <summary>
	/// Opens the report template Reports\reportFile (the file name that FReportManager_v2 and the
	/// report buttons of the main window carry). The report's queries become the items of the
	/// report-type menu, each with its position as Tag; reportType names the query to open first,
	/// empty takes the last used one.
	/// </summary>
	public FReportPreview_v2(string reportFile, Form mainForm, string reportType = "")
	{
		ReportFile = reportFile;
		this.mainForm = mainForm;
		this.reportType = reportType ?? string.Empty;
		InitializeComponent();

		// Значения фильтров: имя элемента фильтра, номер фильтра в шаблоне, значение
		dtVariables = new DataTable();
		dtVariables.Columns.Add("Name");
		dtVariables.Columns.Add("Index", typeof(int));
		dtVariables.Columns.Add("Value");
		bsVariables = new BindingSource { DataSource = dtVariables };

		templateReport = JsonConvert.DeserializeObject<TemplateReport>(File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "Reports\\" + reportFile));
		templateReport.Path = reportFile;
		for (int i = 0; i < templateReport.Template.Count; i++)
		{
			cmsTypeReport.Items.Add(new ToolStripMenuItem(templateReport.Template[i].QueryNameValue) { Tag = i, Checked = i == 0 });
		}
		template = templateReport.Template[0];
		khgReport.ValuesSecondary.Heading = template.QueryNameValue;
	}
}
