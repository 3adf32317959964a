/*
 * Form that lists report templates, read from the JSON files in the application's Reports folder,
 * as a tree built from each template's slash-separated Group path, with each report leaf tagged
 * with its file name. After loading, the leaves are cached in ltnOriginal, and both search and the
 * flat-list mode show those cached node objects instead of rereading files. Selecting or
 * double-clicking a leaf opens the filter dialog FReportFilters. Its results are then shown either
 * as a FastReport preview or as an FReportPreview form embedded in the single tab page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Newtonsoft.Json;
using FastReport.Preview;
using LormeVan.BusinesLogic;
using LormeVan.UI.Components;
using System.ComponentModel;

namespace LormeVan
{
	/// <summary>
	/// Форма вывода отчётов.
	/// </summary>
	public class ReportManager : Form
	{
		#region Fields
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer scMain;
		private LormeVan.UI.Components.TreeViewDrawMode tvReport;
		private System.Windows.Forms.Panel pSearch;
		private System.Windows.Forms.CheckBox chbTree;
		private System.Windows.Forms.TextBox tbSearch;
		private LormeVan.UI.Components.ButtonNotFocus btnSearch;
		private System.Windows.Forms.TabControl tcMain;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label lblSearch;
		private LormeVan.UI.Components.ButtonNotFocus btnClearSearch;
		private System.Windows.Forms.Panel pBottom;
		/// <summary>
		/// Leaf report nodes of the tree as built on load, shared by search and list mode.
		/// </summary>
		private List<TreeNode> ltnOriginal = new List<TreeNode>();
		#endregion

		#region Constructors
		/// <summary>
		/// Конструктор формы.
		/// </summary>
		public ReportManager()
		{
			this.InitializeComponent();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Событие- загрузка формы.
		/// </summary>
		private void ReportManager_Load(object sender, EventArgs e)
		{
			this.Icon = (System.Drawing.Icon)this.Icon.Clone();

			// Заполнение TreeView отчётами.
			FillTreeView();

			// The cache is cleared before collecting so a repeated load does not duplicate leaves,
			// and this must follow FillTreeView because it walks the nodes just built.
			ltnOriginal.Clear();
			GetChild(tvReport.Nodes);
		}
		/// <summary>
		/// Рекурсивно находит дочерние элементы.
		/// </summary>
		private void GetChild(TreeNodeCollection tn)
		{
			// Only nodes without children are collected, while group nodes are descended into, so
			// the cache holds reports and no groups.
			foreach(TreeNode tnChild in tn)
			{
				if(tnChild.Nodes.Count == 0)
				{
					ltnOriginal.Add(tnChild);
				}
				else
				{
					GetChild(tnChild.Nodes);
				}
			}
		}
		/// <summary>
		/// Заполняет TreeView отчётами.
		/// </summary>
		private void FillTreeView()
		{
			this.tvReport.Nodes.Clear();

			// Получает файлы отчётов из папки "Reports"
			string[] allFiles = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + @"Reports\");
			TeltaRexBindingList<TemplateReport> lstTemplateReport = new TeltaRexBindingList<TemplateReport>();

			foreach(string nameFile in allFiles)
			{
				FileInfo fInfo = new FileInfo(nameFile);

				if(fInfo.Extension != ".json")
					continue;

				// Visibility is read from configuration keyed by the file name, with true as the
				// default, and stored on the template.
				bool isVisibleReport = Configuration_v2.GetBool(fInfo.Name, true, -1);
				TemplateReport template = JsonConvert.DeserializeObject<TemplateReport>(File.ReadAllText(nameFile));
				// Path is overwritten with the bare file name, for example "sales.json", which
				// becomes the leaf Tag that OpenReport later checks for ".json".
				template.Path = fInfo.Name;
				template.IsVisible = isVisibleReport;

				// Templates marked "TelraTix" are listed only when that setting is on.
				if(template.Special == "TelraTix" && !CurrentSettings_v2.IsTelraTix)
					continue;
				lstTemplateReport.Add(template);
			}

			// Отсортировать по группам.
			lstTemplateReport.ApplySort("Group", ListSortDirection.Ascending);

			// Reused across reports, but AddRootNode resets it for every report, so one report's
			// subgroup never carries over to the next.
			TreeNode nodeParent = null;
			for(int i = 0; i < lstTemplateReport.Count; i++)
			{
				// For Group "Sales/Monthly" the root is "Sales" and FindChildNode then descends to
				// "Monthly", where the leaf is added. A Group without '/' puts the leaf directly
				// under its root.
				string[] groups = lstTemplateReport[i].Group.Split('/');
				// Заполняем корневой элеменнт
				AddRootNode(ref nodeParent, groups[0]);

				// Если есть подгруппы, добавляем элементы дерева.
				if (groups.Length > 1)
				{
					// Ищем подгруппы относительно родителя.
					for (int j=1; j < groups.Length; j++)
					{
						FindChildNode(ref nodeParent, groups[j]);
					}
				}
				// Заполняем отчёт в подгруппу.
				nodeParent.Nodes.Add(new TreeNode(){ Text = lstTemplateReport[i].Name, Tag = lstTemplateReport[i].Path });
			}
		}
		/// <summary>
		/// Метод добавляет корневой элемент.
		/// </summary>
		/// <param name="nodeParent">Родительский элемент.</param>
		/// <param name="name">Имя элемента.</param>
		private void AddRootNode(ref TreeNode nodeParent, string name)
		{
			// Roots are matched by Text, and a new root gets the Tag "tsmiGroup" plus its name, so
			// OpenReport ignores clicks on it.
			foreach (TreeNode tNode in this.tvReport.Nodes)
			{
				if (tNode.Text == name)
				{
					nodeParent = tNode;
					return;
				}
			}
			nodeParent = new TreeNode();
			nodeParent.Text = name;
			nodeParent.Tag = "tsmiGroup" + name;
			this.tvReport.Nodes.Add(nodeParent);
		}
		/// <summary>
		/// Метод ищет дочерний элемент.
		/// </summary>
		/// <param name="nodeParent">Родительский элемент.</param>
		/// <param name="group">Имя группы.</param>
		private void FindChildNode(ref TreeNode nodeParent, string group)
		{
			// Subgroups are matched by Tag, which equals the group name for nodes created here.
			// Only direct children of the current parent are searched, so the same name under two
			// parents gives two separate nodes.
			TreeNode tnChild = nodeParent.Nodes.OfType<TreeNode>().FirstOrDefault(t => (string)t.Tag == group);
			// Если ничего не найдено, создать новую ветку - подгруппу.
			if(tnChild == null)
			{
				var tnTemp = new TreeNode() { Text = group, Tag = group };
				// Относительно родительского узла.
				nodeParent.Nodes.Add(tnTemp);
				// Назначаем новый узел родительским.
				nodeParent = tnTemp;
			}
			// Если нашли, вернуть дочерний элемент.
			else
			{
				nodeParent = tnChild;
			}
		}

		/// <summary>
		/// Заполняет TreeView с меню интерфейса.
		/// </summary>
		/// <param name="treeView">Указанный TreeView.</param>
		private void FillTreeView(TreeView treeView)
		{
			// Builds a tree from the MDI parent's menu instead of from files, which requires
			// MdiParent to be set. If several MenuStrips exist, the last one found is used.
			treeView.Nodes.Clear();

			MenuStrip mMenu = new MenuStrip();

			foreach (Control control in MdiParent.Controls)
			{
				if (control is MenuStrip)
				{
					mMenu = (MenuStrip)control;
				}
			}

			// Only the top-level item named "tsmiReports" is taken, skipping items with blank text
			// or text containing '&'.
			foreach (ToolStripItem item in mMenu.Items)
			{
				// Отделяем лишние индексы (отделить только тсми который = отчёту).
				if (item is ToolStripMenuItem && item.Name == "tsmiReports" && !string.IsNullOrWhiteSpace(item.Text) && !item.Text.Contains("&"))
				{
					TreeNode tn = new TreeNode(item.Text);
					tn.Tag = item.Name;
					treeView.Nodes.Add(tn);

					FillNode(tn, ((ToolStripMenuItem)item).DropDownItems);
				}
			}

			treeView.Nodes[0].Expand();
		}
		/// <summary>
		/// Рекурсивный метод, заполняет TreeView - по узлам.
		/// </summary>
		/// <param name="parentNode">Родительский узел/нода.</param>
		/// <param name="item">Элемент MenuStrip.</param>
		private void FillNode(TreeNode parentNode, ToolStripItemCollection item)
		{
			try
			{
				// Recurses through the drop-downs, skipping separators and other non-menu items,
				// items with blank or '&' text, and "tsmiReportManager". Each node copies its menu
				// item's Tag.
				foreach (ToolStripItem it in item)
				{
					// Отделяем лишние индексы.
					if (it is ToolStripMenuItem && !string.IsNullOrWhiteSpace(it.Text) && !it.Text.Contains("&") && it.Name != "tsmiReportManager")
					{
						TreeNode tn = new TreeNode(it.Text);
						tn.Tag = it.Tag;
						parentNode.Nodes.Add(tn);

						FillNode(tn, ((ToolStripMenuItem)it).DropDownItems);
					}
				}
			}
			catch (Exception err)
			{
				// An exception is logged and stops the remaining siblings at this level.
				AppLogs.MessageLog(err, "", ELogStatus.Information, false, true);
			}
		}

		/// <summary>
		/// Событие- нажатие на ноду.
		/// </summary>
		private void tvReport_AfterSelect(object sender, TreeViewEventArgs e)
		{
			this.OpenReport();
		}

		/// <summary>
		/// Открытие отчёта.
		/// </summary>
		private void OpenReport()
		{
			try
			{
				// The node under the mouse pointer is used, not SelectedNode, so both AfterSelect
				// and DoubleClick open whatever lies under the cursor.
				Point cursorPosition = tvReport.PointToClient(MousePosition);
				TreeNode tClickedNode = tvReport.GetNodeAt(cursorPosition);
                if (tClickedNode == null)
                {
                    return;
                }

                if (tClickedNode.Tag == null || string.IsNullOrWhiteSpace(tClickedNode.Tag.ToString()))
                {
                    return;
                }

                // Group nodes, tagged "tsmiGroup…" or with a bare group name, stop here, so only
                // template leaves go on.
                if (!tClickedNode.Tag.ToString().Contains(".json"))
                {
                    return;
                }

                DataSet dsReport;
                string TabName = "Отчет: ";
                string FinalQuery;
                string FileName = tClickedNode.Tag.ToString();
                string objName = string.Empty;
                Template template;
                // The dialog is disposed at the end of the using block, so its results are copied
                // out first, and a cancelled dialog leaves the tab unchanged.
                using (FReportFilters frm = new FReportFilters(FileName, false, -1))
                {
                    ApplicationLog.AddRecord("Запущен отчёт: " + tClickedNode.Text, ELogStatus.Information, "TeltaRex Commerce");
                    if (frm.ShowDialog(this) != DialogResult.OK)
                        return;

                    objName = frm.objName;
                    dsReport = frm.dsReport;
                    TabName = frm.Text;
                    FinalQuery = frm.FinalQuery;
                    template = frm.template;

                    // A FastReports template uses the .frx layout named after its own file and
                    // needs at least one row in the first table. The other branch opens the layout
                    // named by the dialog instead.
                    if (frm.IsFastReports)
                    {
                        if (dsReport.Tables.Count == 0 || dsReport.Tables[0].Rows.Count == 0)
                        {
                            AppLogs.MessageLog("Нет данных для формирования отчёта. При использовании фильтров, пробуйте указать другие значения.", ELogStatus.Information, true);
                            return;
                        }

                        OpenFastRep(FileName, dsReport, frm.IsDesigner);
                        return;
                    }
                    else if (!string.IsNullOrWhiteSpace(frm.FastReportsName))
                    {
                        OpenFastRep(frm.FastReportsName, dsReport, frm.IsDesigner);
                        return;
                    }
                }

                // Any other template is shown in an FReportPreview, and TopLevel must be false
                // before a Form can be added to a control collection.
                FReportPreview formResult = new FReportPreview(template, dsReport, FileName, null)
                {
                    FinalQuery = FinalQuery,
                    Text = TabName,
                    objName = objName,
                };

                formResult.TopLevel = false;
                formResult.Visible = true;
                formResult.FormBorderStyle = FormBorderStyle.None;
                formResult.Dock = DockStyle.Fill;

                // The page is cleared first so that only one report is shown at a time.
                tcMain.TabPages[0].Controls.Clear();
                tcMain.TabPages[0].Controls.Add(formResult);
            }
			catch (Exception err)
			{
                AppLogs.MessageLog(err, @"Метод [ReportFilterOpen_Click]", ELogStatus.Information,false,true);
			}
		}

		/// <summary>
		/// Метод открытия отчёта "FastReports".
		/// </summary>
		/// <param name="FileName">Имя файла шаблона.</param>
		/// <param name="dsReport">"Выходной" набор.</param>
		private void OpenFastRep(string FileName, DataSet dsReport, bool IsDesigner = false)
		{
			this.tcMain.TabPages[0].Controls.Clear();

			FastReport.Report fastReport = new FastReport.Report();
			// "sales.json" loads ".\Reports\sales.frx", and the data is registered and enabled
			// under the name "dsGlobalData" for the layout to bind to.
			fastReport.Load(@".\Reports\" + Path.GetFileNameWithoutExtension(FileName) + ".frx");
			fastReport.RegisterData(dsReport, "dsGlobalData", true);

			if (IsDesigner)
			{
				// In designer mode the designer opens and the tab, already cleared above, stays
				// empty.
				fastReport.Design();
				return;
			}

			PreviewControl preview = new PreviewControl();
			preview.Buttons =
											FastReport.PreviewButtons.Print |
											FastReport.PreviewButtons.Save |
											FastReport.PreviewButtons.Email |
											FastReport.PreviewButtons.PageSetup |
											FastReport.PreviewButtons.Navigator;
			preview.Dock = DockStyle.Fill;
			preview.AutoScroll = false;
			preview.FastScrolling = true;
			fastReport.Preview = preview;
			// Show renders into the PreviewControl assigned above, which is then placed in the tab
			// page.
			fastReport.Show();

			this.tcMain.TabPages[0].Controls.Add(preview);
		}

		/// <summary>
		/// Событие- нажатие на кнопку "Поиск"
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			FilterTreeView(this.tbSearch.Text);
		}
		/// <summary>
		/// Событие- изменение текста поиска.
		/// </summary>
		private void tbSearch_TextChanged(object sender, EventArgs e)
		{
			// Filtering runs on every keystroke only when the setting is on, and otherwise runs
			// only from the search button.
			if (!CurrentSettings_v2.AutoSearchDictionary)
				return;

			FilterTreeView(this.tbSearch.Text);
		}
		/// <summary>
		/// Осуществляет поиск и фильтрацию по "TreeView".
		/// </summary>
		/// <param name="textSearch">Текст, по которому выполняется поиск.</param>
		private void FilterTreeView(string textSearch)
		{
			try
			{
				// Blank text rebuilds the full tree from the files, while ltnOriginal keeps the
				// leaves collected on load.
				if (string.IsNullOrWhiteSpace(textSearch))
				{
					this.FillTreeView();
					return;
				}

				tvReport.Nodes.Clear();

				// Поиск по "вложенным" элементам TreeView.
				foreach (var node in ltnOriginal.Where(x => x.Text.ToLower().Contains(textSearch.ToLower())))
				{
					// Добавление узла.
					tvReport.Nodes.Add(node);
				}
			}
			catch (Exception err)
			{
				AppLogs.MessageLog(err, "", ELogStatus.Information, false, true);
			}
		}

		private void tvReport_DoubleClick(object sender, EventArgs e)
		{
			OpenReport();
		}

		private void chbTree_CheckedChanged(object sender, EventArgs e)
		{
			// Checked rebuilds the grouped tree from files. Unchecked shows every cached leaf as
			// one alphabetically sorted list, ignoring the search text.
			if(chbTree.Checked)
			{
				chbTree.Text = "В виде дерева";
				FilterTreeView(string.Empty);
			}
			else
			{
				chbTree.Text = "В виде списка";
				tvReport.Nodes.Clear();
				foreach(var node in ltnOriginal)
				{
					tvReport.Nodes.Add(node);
				}
				tvReport.Sort();
			}
		}
		private void btnClearSearch_Click(object sender, EventArgs e)
		{
			this.tbSearch.Clear();
			// Empty text makes FilterTreeView rebuild the whole tree, and when auto-search is on
			// the TextChanged handler has already done so once.
			FilterTreeView(this.tbSearch.Text);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Setting tcMain's ItemSize to (0, 1) with Fixed size mode hides the tab headers, so
		/// tabPage1 serves as the host for the report view, and chbTree starts checked, giving tree
		/// mode.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportManager));
			this.scMain = new System.Windows.Forms.SplitContainer();
			this.tvReport = new LormeVan.UI.Components.TreeViewDrawMode();
			this.pBottom = new System.Windows.Forms.Panel();
			this.chbTree = new System.Windows.Forms.CheckBox();
			this.pSearch = new System.Windows.Forms.Panel();
			this.tbSearch = new System.Windows.Forms.TextBox();
			this.lblSearch = new System.Windows.Forms.Label();
			this.btnClearSearch = new LormeVan.UI.Components.ButtonNotFocus();
			this.btnSearch = new LormeVan.UI.Components.ButtonNotFocus();
			this.tcMain = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
			this.scMain.Panel1.SuspendLayout();
			this.scMain.Panel2.SuspendLayout();
			this.scMain.SuspendLayout();
			this.pBottom.SuspendLayout();
			this.pSearch.SuspendLayout();
			this.tcMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// scMain
			// 
			this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.scMain.Location = new System.Drawing.Point(0, 0);
			this.scMain.Margin = new System.Windows.Forms.Padding(0);
			this.scMain.Name = "scMain";
			// 
			// scMain.Panel1
			// 
			this.scMain.Panel1.Controls.Add(this.tvReport);
			this.scMain.Panel1.Controls.Add(this.pBottom);
			this.scMain.Panel1.Controls.Add(this.pSearch);
			this.scMain.Panel1MinSize = 299;
			// 
			// scMain.Panel2
			// 
			this.scMain.Panel2.Controls.Add(this.tcMain);
			this.scMain.Size = new System.Drawing.Size(955, 623);
			this.scMain.SplitterDistance = 299;
			this.scMain.SplitterWidth = 1;
			this.scMain.TabIndex = 0;
			// 
			// tvReport
			// 
			this.tvReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvReport.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.tvReport.Location = new System.Drawing.Point(0, 38);
			this.tvReport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tvReport.Name = "tvReport";
			this.tvReport.Size = new System.Drawing.Size(299, 554);
			this.tvReport.TabIndex = 1;
			this.tvReport.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvReport_AfterSelect);
			this.tvReport.DoubleClick += new System.EventHandler(this.tvReport_DoubleClick);
			// 
			// pBottom
			// 
			this.pBottom.Controls.Add(this.chbTree);
			this.pBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pBottom.Location = new System.Drawing.Point(0, 592);
			this.pBottom.Margin = new System.Windows.Forms.Padding(4);
			this.pBottom.Name = "pBottom";
			this.pBottom.Size = new System.Drawing.Size(299, 31);
			this.pBottom.TabIndex = 110;
			// 
			// chbTree
			// 
			this.chbTree.AutoSize = true;
			this.chbTree.Checked = true;
			this.chbTree.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbTree.Location = new System.Drawing.Point(15, 5);
			this.chbTree.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.chbTree.Name = "chbTree";
			this.chbTree.Size = new System.Drawing.Size(124, 20);
			this.chbTree.TabIndex = 110;
			this.chbTree.Text = "В виде дерева";
			this.chbTree.UseVisualStyleBackColor = true;
			this.chbTree.CheckedChanged += new System.EventHandler(this.chbTree_CheckedChanged);
			// 
			// pSearch
			// 
			this.pSearch.Controls.Add(this.tbSearch);
			this.pSearch.Controls.Add(this.lblSearch);
			this.pSearch.Controls.Add(this.btnClearSearch);
			this.pSearch.Controls.Add(this.btnSearch);
			this.pSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.pSearch.Location = new System.Drawing.Point(0, 0);
			this.pSearch.Margin = new System.Windows.Forms.Padding(0);
			this.pSearch.Name = "pSearch";
			this.pSearch.Size = new System.Drawing.Size(299, 38);
			this.pSearch.TabIndex = 109;
			// 
			// tbSearch
			// 
			this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbSearch.Font = new System.Drawing.Font("Verdana", 14.25F);
			this.tbSearch.Location = new System.Drawing.Point(69, 0);
			this.tbSearch.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.Size = new System.Drawing.Size(148, 36);
			this.tbSearch.TabIndex = 109;
			this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
			// 
			// lblSearch
			// 
			this.lblSearch.BackColor = System.Drawing.Color.Gainsboro;
			this.lblSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSearch.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSearch.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblSearch.Location = new System.Drawing.Point(0, 0);
			this.lblSearch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(69, 38);
			this.lblSearch.TabIndex = 110;
			this.lblSearch.Text = "Поиск:";
			this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnClearSearch
			// 
			this.btnClearSearch.BackColor = System.Drawing.Color.Transparent;
			this.btnClearSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClearSearch.BackgroundImage")));
			this.btnClearSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnClearSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClearSearch.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClearSearch.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnClearSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClearSearch.Location = new System.Drawing.Point(217, 0);
			this.btnClearSearch.Margin = new System.Windows.Forms.Padding(0);
			this.btnClearSearch.Name = "btnClearSearch";
			this.btnClearSearch.Size = new System.Drawing.Size(41, 38);
			this.btnClearSearch.TabIndex = 111;
			this.btnClearSearch.UseVisualStyleBackColor = false;
			this.btnClearSearch.Click += new System.EventHandler(this.btnClearSearch_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.AutoSize = true;
			this.btnSearch.BackColor = System.Drawing.Color.Transparent;
			this.btnSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearch.BackgroundImage")));
			this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSearch.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.Location = new System.Drawing.Point(258, 0);
			this.btnSearch.Margin = new System.Windows.Forms.Padding(0);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(41, 38);
			this.btnSearch.TabIndex = 108;
			this.btnSearch.UseVisualStyleBackColor = false;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// tcMain
			// 
			this.tcMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tcMain.Controls.Add(this.tabPage1);
			this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcMain.ItemSize = new System.Drawing.Size(0, 1);
			this.tcMain.Location = new System.Drawing.Point(0, 0);
			this.tcMain.Margin = new System.Windows.Forms.Padding(0);
			this.tcMain.Name = "tcMain";
			this.tcMain.Padding = new System.Drawing.Point(0, 0);
			this.tcMain.SelectedIndex = 0;
			this.tcMain.Size = new System.Drawing.Size(655, 623);
			this.tcMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tcMain.TabIndex = 3;
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 5);
			this.tabPage1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tabPage1.Size = new System.Drawing.Size(647, 614);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// ReportManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(955, 623);
			this.Controls.Add(this.scMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "ReportManager";
			this.Text = "Подбор отчётов";
			this.Load += new System.EventHandler(this.ReportManager_Load);
			this.scMain.Panel1.ResumeLayout(false);
			this.scMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
			this.scMain.ResumeLayout(false);
			this.pBottom.ResumeLayout(false);
			this.pBottom.PerformLayout();
			this.pSearch.ResumeLayout(false);
			this.pSearch.PerformLayout();
			this.tcMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
