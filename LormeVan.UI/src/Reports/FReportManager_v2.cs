/*
 * Builds a report picker. On load it reads every .json report template from the Reports folder
 * under the application base directory and groups the templates into a tree by their
 * slash-separated group path. It also collects the tree's leaf nodes into ltnOriginal for
 * searching and for the flat list view. Selecting or double-clicking a report node embeds a new
 * FReportPreview_v2 in pnlReport, after the preview already shown saves its filter and table state
 * and is disposed. The public CloseTab, SaveRep, ShowRep and PrintRep methods forward to whichever
 * preview pnlReport currently holds, and return a default when it holds none.
 */
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using LormeVan.Resources;
using LormeVan.UI.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.UI.Reports
{
    /// <summary>
    /// Повая форма для выбора и открытия отчетов
    /// </summary>
    public partial class FReportManager_v2 : Form
    {
        /// <summary>
        /// Ссылка на главную форму программы
        /// </summary>
        Form mainForm;

        /// <summary>
        /// Leaf nodes of the tree built on load, collected by GetChild: reports with no query
        /// sub-nodes, plus the query sub-nodes themselves. Search and the list view add these same
        /// node objects to tvReport rather than copies.
        /// </summary>
        private List<TreeNode> ltnOriginal = new List<TreeNode>();

        /// <summary>
        /// mainForm is kept only so it can be passed to each preview that OpenReport creates.
        /// </summary>
        public FReportManager_v2(Form mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();
            ImageList il = new ImageList();
            il.Images.Add(GlobalResources.Report32);
            il.Images.Add(GlobalResources.TemplateEdit);
            il.Images.Add(GlobalResources.ReportManager32);
        }

        private void ReportManager_Load(object sender, EventArgs e)
        {
            // Replaces the icon loaded by the designer with a clone of it, so the form holds its
            // own Icon instance.
            this.Icon = ((Icon)(this.Icon.Clone()));

            FillTreeView();
            // The tree must be filled before GetChild walks it, and the list is cleared first so
            // it holds only nodes of the tree just built.
            ltnOriginal.Clear();
            GetChild(tvReport.Nodes);
        }

        /// <summary>
        /// Depth-first walk in which a node with children is descended into and never added itself.
        /// For group "Sales" holding report "Daily" with a single query, only "Daily" ends up in
        /// ltnOriginal.
        /// </summary>
        private void GetChild(TreeNodeCollection tn)
        {
            foreach (TreeNode node in tn)
            {
                if (node.Nodes.Count==0)
                {
                    ltnOriginal.Add(node);
                }
                else
                {
                    GetChild(node.Nodes);
                }
            }   
        }

        private void FillTreeView()
        {
            tvReport.Nodes.Clear();
            // Despite the variable name, this returns file paths, not subdirectories. A missing
            // Reports folder makes GetFiles throw, and nothing in this method catches it.
            string[] directories = System.IO.Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + @"Reports\");

            TeltaRexBindingList<TemplateReport> lstTemplate = new TeltaRexBindingList<TemplateReport>();
            foreach (string item in directories)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(item);
                // Ordinal, case-sensitive comparison, so a file ending in ".JSON" is skipped.
                if (fi.Extension != ".json")
                {
                    continue;//Файл не .json
                }
                //проверим, есть ли галка видимости отчета
                bool visible = Configuration_v2.GetBool(fi.Name, true, -1);
                // A file that does not parse as a TemplateReport is skipped.
                TemplateReport template = TemplateReport.ReadFile(item);
                if (template == null)
                    continue;
                // Path keeps only the file name, such as "Sales.json". It becomes the node Tag
                // that OpenReport checks for ".json" and passes on to FReportPreview_v2.
                template.Path = fi.Name;
                template.IsVisible = visible;
                lstTemplate.Add(template);
            }
            lstTemplate.ApplySort("GroupValue", System.ComponentModel.ListSortDirection.Ascending);


            // Cursor that is reset for each template by AddRootNode and moved down by
            // FindChildNode, so it ends on the node that receives the report.
            TreeNode tnGroupNode = null;
            for (int i = 0; i < lstTemplate.Count; i++)
            {
                //Если нет загрузки ТСД, то пропускаем отчет
                if (lstTemplate[i].Special == "TelraTix" && !CurrentSettings_v2.IsSecondHand)
                    continue;

                // For GroupValue "Sales/Daily/Cash", the root "Sales" is found or created, then
                // FindChildNode descends to or creates "Daily" and then "Cash", and the report
                // goes under "Cash". A value with no '/' puts the report directly under the root
                // of that name.
                string[] arrayGroup = lstTemplate[i].GroupValue.Split('/');
                AddRootNode(ref tnGroupNode, arrayGroup[0]);

                if (arrayGroup.Length>1)
                {
                    for (int j = 1; j < arrayGroup.Length; j++)
                    {
                        FindChildNode(ref tnGroupNode, arrayGroup[j]);
                    }
                }

                // The Tag is the bare file name, which OpenReport opens with an empty query title.
                TreeNode node = new TreeNode() {Text = lstTemplate[i].NameValue, Tag = lstTemplate[i].Path };
                // Per-query child nodes are added only when a template has more than one query.
                // Each child's Tag is "file.json/QueryName", which OpenReport splits at '/' into
                // the file name and the query title. With exactly one query, the report node
                // itself is the leaf.
                if (lstTemplate[i].Template.Count>1)
                {
                    foreach (var template in lstTemplate[i].Template)
                    {
                        TreeNode nodeForNode = new TreeNode() { Text = template.QueryNameValue, Tag = lstTemplate[i].Path + "/" + template.QueryNameValue };

                        node.Nodes.Add(nodeForNode);
                    }
                }
                tnGroupNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Метод добавления верхних Root-ов в дереве
        /// </summary>
        /// <param name="nodeParent"></param>
        /// <param name="name"></param>
        private void AddRootNode(ref TreeNode nodeParent, string name)
        {
            // Only top-level nodes are scanned, and roots are matched by their displayed Text.
            // FindChildNode matches by Tag instead, and root Tags carry the "tsmiGroup" prefix.
            foreach (TreeNode item in tvReport.Nodes)
            {
                if (item.Text == name)
                {
                    nodeParent = item;
                    return;
                }
            }

            nodeParent = new TreeNode();
            nodeParent.Text = name;
            nodeParent.Tag = "tsmiGroup" + name;
            tvReport.Nodes.Add(nodeParent);
        }

        /// <summary>
        /// Метод поиска дочерних различных узлов
        /// </summary>
        /// <param name="nodeParent"></param>
        /// <param name="group"></param>
        private void FindChildNode(ref TreeNode nodeParent, string group)
        {
            // Only direct children of nodeParent are searched. The match is on Tag, which for
            // group nodes created here equals the segment text.
            TreeNode tnExist = (TreeNode)nodeParent.Nodes.OfType<TreeNode>().FirstOrDefault(t => (string)t.Tag == group);

            if (tnExist == null)
            {
                TreeNode tnItem = new TreeNode()
                {
                    Text = group,
                    Tag = group
                };
                nodeParent.Nodes.Add(tnItem);
                // The ref parameter now points at the node just found or created, so the next
                // segment or the report is added beneath it.
                nodeParent = tnItem;
                return;
            }
            nodeParent = tnExist;
        }

        /// <summary>
        /// Builds a tree from the MDI parent's menu. The last MenuStrip found among
        /// MdiParent.Controls is used, or an empty new strip when there is none. Only the top-level
        /// item named "tsmiReports" becomes a root.
        /// </summary>
        private void FillTreeView(TreeView treeView)
        {
            treeView.Nodes.Clear();
            MenuStrip msMainMenu = new MenuStrip();
            foreach (Control item in MdiParent.Controls)
            {
                if (item is MenuStrip)
                {
                    msMainMenu = (MenuStrip)item;
                }
            }

            foreach (ToolStripItem item in msMainMenu.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    if (item.Name == "tsmiReports")
                    {
                        //Удаление не существующих пунктов меню из текущего дерева
                        if (!(string.IsNullOrWhiteSpace(item.Text)) &&
                            (!(item.Text.Contains("&"))))
                        {
                            TreeNode newNode = new TreeNode(item.Text);
                            newNode.Tag = item.Name;
                            treeView.Nodes.Add(newNode);
                            FillNode(newNode, ((ToolStripMenuItem)item).DropDownItems);                            
                        }
                    }
                }
            }
            treeView.Nodes[0].Expand();
        }
        //Рекурсивный метод добавления дочерних пунктов меню
        private void FillNode(TreeNode parentNode, ToolStripItemCollection item)
        {
            try
            {
                foreach (ToolStripItem subMenuItem in item)
                {
                    //Удаление не существующих пунктов меню из текущего дерева
                    if (!(subMenuItem is ToolStripMenuItem))//тип ToolStripItem - основные кнопки меню
                        continue;

                    if (string.IsNullOrWhiteSpace(subMenuItem.Text))
                        continue;

                    if (subMenuItem.Text.Contains("&"))
                        continue;

                    //иначе отчеты после кассы вставляем в пустоту
                    if (subMenuItem.Name == "tsmiReportManager")
                        continue;

                    TreeNode currentNode = new TreeNode(subMenuItem.Text);
                    currentNode.Tag = subMenuItem.Tag;
                    parentNode.Nodes.Add(currentNode);
                    FillNode(currentNode, ((ToolStripMenuItem)subMenuItem).DropDownItems);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
            }
        }

        /// <summary>
        /// Both selection and double-click call OpenReport, so double-clicking a report node builds
        /// its preview a second time.
        /// </summary>
        private void tvReport_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OpenReport();
        }

        private void OpenReport()
        {
            try
            {
                // The report opened is the selected node; the node under the mouse pointer is
                // used only when nothing is selected.
                System.Drawing.Point p = tvReport.PointToClient(Control.MousePosition);
                TreeNode node = tvReport.SelectedNode ?? tvReport.GetNodeAt(p);

                // Group nodes carry the group name or a "tsmiGroup" tag, so normally only report
                // and query nodes, whose tags contain ".json", get past these checks.
                if (node == null)
                    return;
                if (node.Tag == null || string.IsNullOrWhiteSpace(node.Tag.ToString()))
                    return;
                if (!node.Tag.ToString().Contains(".json"))
                    return;

                //Чтобы при открытии нового отчета сохранялись таблицы (запросы) , которые были до этого
                //Чтобы не сбивались запросы
                if (pnlReport.Controls.Count > 0)
                {
                    FReportPreview_v2 report = null;
                    foreach (Control item in pnlReport.Controls)
                    {
                        if (item is FReportPreview_v2)
                        {
                            report = (FReportPreview_v2)item;
                            break;
                        }
                    }
                    // pnlReport only ever receives controls from this method, so the preview found
                    // above is the one added by the previous call.
                    report.SerializingFilter();
                    report.SerializingTable();
                }

                //Запись кол-ва колонок выводимых к выводу
                string[] arrayTag = node.Tag.ToString().Split('/');
                string tempTitleQuery = "";
                if (arrayTag.Length > 1)
                {
                    // Tag "Sales.json/Totals" yields file "Sales.json" and query title "Totals".
                    // Tag "Sales.json" yields the file and an empty title.
                    tempTitleQuery = node.Tag.ToString().Split('/')[1];
                }

                FReportPreview_v2 fReport = new FReportPreview_v2(node.Tag.ToString().Split('/')[0], mainForm, tempTitleQuery);
                // A Form must have TopLevel set to false before it can be added to another
                // control's Controls collection. WinForms rejects adding a top-level control.
                fReport.TopLevel = false;
                fReport.Visible = true;
                fReport.FormBorderStyle = FormBorderStyle.None;
                fReport.Dock = DockStyle.Fill;

                //Очищаем панель и добаляем новый отчет
                pnlReport.SuspendLayout();
                // The old controls are copied to a list before Clear, so each one can still be
                // disposed after it is detached from the panel.
                List<Control> oldControls = pnlReport.Controls.Cast<Control>().ToList();
                pnlReport.Controls.Clear();
                foreach (Control oldControl in oldControls)
                {
                    oldControl.Dispose();
                }
                pnlReport.Controls.Add(fReport);
                pnlReport.ResumeLayout();
            }
            catch (Exception ex)
            {
                LormeVan.BusinesLogic.AppLogs.MessageLog(ex, "Метод [ReportFilterOpen_Click]");
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The button always filters, whatever the auto-search setting.
            FilterTreeView(tbSearch.Text);
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            //Если не установлена настройка фильтровать при вводе, то выходим
            if (!CurrentSettings_v2.AutoSearchDictionary)
                return;

            FilterTreeView(tbSearch.Text);
        }

        private void FilterTreeView(string textSearch)
        {
            try
            {
                // A blank search box rebuilds the full tree from the files. ltnOriginal is not
                // refreshed here, so it keeps the nodes collected on load.
                if (string.IsNullOrWhiteSpace(tbSearch.Text))
                {
                    FillTreeView();
                    return;
                }
                tvReport.Nodes.Clear();

                // Case-insensitive substring match made by lowercasing both sides, so "dai"
                // matches "Daily". Matches are shown as a flat list, without their group nodes.
                var query = ltnOriginal.Where(x => x.Text.ToLower().Contains(textSearch.ToLower()));

                foreach (var item in query)
                {
                    this.tvReport.Nodes.Add(item);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
            }
        }
        private void tvReport_DoubleClick(object sender, EventArgs e)
        {
            OpenReport();
        }

        /// <summary>
        /// When checked, FilterTreeView rebuilds the full tree only if the search box is empty.
        /// Otherwise it filters with an empty string, which every node's text contains.
        /// </summary>
        private void chbTree_CheckedChanged(object sender, EventArgs e)
        {
            if (chbTree.Checked)
            {
                chbTree.Text = "В виде дерева";
                FilterTreeView(string.Empty);
            }
            else
            {
                chbTree.Text = "В виде списка";
                tvReport.Nodes.Clear();
                // The flat list holds all collected leaves. OrderBy sets the insertion order, and
                // tvReport.Sort then sorts the nodes by text.
                var query = ltnOriginal.OrderBy(x => x.Text);
                foreach (var item in query)
                {
                    this.tvReport.Nodes.Add(item);
                }
                this.tvReport.Sort();
            }
            
        }

        private void btnClearSearch_Click(object sender, EventArgs e)
        {
            tbSearch.Clear();

            FilterTreeView(tbSearch.Text);
        }

        private void khgFilter_DoubleClick(object sender, EventArgs e)
        {
            // Toggling Collapsed raises CollapsedChanged, which resizes the column.
            khgFilter.Collapsed = !khgFilter.Collapsed;
        }

        private void khgFilter_CollapsedChanged(object sender, EventArgs e)
        {
            // Suspending layout applies the width and header position changes in one layout pass.
            // Collapsed leaves a 30-pixel column with the header on the right; expanded widens the
            // column to 350 pixels with the header on top.
            tlpMain.SuspendLayout();
            if (khgFilter.Collapsed)
            {
                tlpMain.ColumnStyles[0].Width = 30F;
                khgFilter.HeaderPositionPrimary = Krypton.Toolkit.VisualOrientation.Right;
            }
            else
            {
                tlpMain.ColumnStyles[0].Width = 350F;
                 khgFilter.HeaderPositionPrimary = Krypton.Toolkit.VisualOrientation.Top;
            }
            tlpMain.ResumeLayout();
        }

        //======================== МЕТОДЫ ДЛЯ КНОПОК НА ФОРМЕ ГЛАВНОЙ
        /// <summary>
        /// Метод закрытия открытого ОДНОГО таба
        /// </summary>
        /// <returns></returns>
        public bool CloseTab()
        {
            // Forwards to the first preview in pnlReport and returns its result. With no preview
            // open it returns true.
            foreach (Control item in this.pnlReport.Controls)
            {
                if (item is FReportPreview_v2)
                {
                    return ((FReportPreview_v2)item).CloseTab();
                }                
            }
            return true;
        }
        /// <summary>
        /// Метод закрытия открытого ОДНОГО таба
        /// </summary>
        /// <returns></returns>
        public bool ClsaoseTab()
        {
            // Same body as CloseTab: forwards to the first preview and returns true when none is
            // open.
            foreach (Control item in this.pnlReport.Controls)
            {
                if (item is FReportPreview_v2)
                {
                    return ((FReportPreview_v2)item).CloseTab();
                }
            }
            return true;
        }

        public bool SaveRep()
        {
            // Returns true once the preview's SaveRep has been called, and false when no preview
            // is open.
            foreach (Control item in this.pnlReport.Controls)
            {
                if (item is FReportPreview_v2)
                {
                    ((FReportPreview_v2)item).SaveRep();
                    return true;
                }
            }
            return false;
        }

        public bool ShowRep()
        {
            // Passes through the preview's result, or returns false when no preview is open.
            foreach (Control item in this.pnlReport.Controls)
            {
                if (item is FReportPreview_v2)
                {
                    return ((FReportPreview_v2)item).ShowRep();
                }

            }
            return false;
        }

        public bool PrintRep()
        {
            // Passes through the preview's result, or returns false when no preview is open.
            foreach (Control item in this.pnlReport.Controls)
            {
                if (item is FReportPreview_v2)
                {
                    return ((FReportPreview_v2)item).PrintRep();
                }
            }
            return false;
        }
    }
}
