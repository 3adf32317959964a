/*
 * Builds a modal dialog that lists report template files found under the documents path, keeps
 * only names with a country-specific prefix and groups them in a tree by parent folder. The
 * constructor parses each file into a Docs record kept in docslist. FillTreeView then builds the
 * grouped tree from that list, and the search box swaps it for a flat filtered list built from the
 * same records. Selecting a node shows its preview image, author and description. The Select
 * button returns either the highlighted template or every checked one, depending on the
 * multi-select toggle. FormClosing disposes the preview images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using LormeVan.BusinesLogic;
using LormeVan.UI.Components;
using Krypton.Toolkit;
using LormeVan.Resources;

namespace LormeVan.TeltaRex
{
/// <summary>
/// Modal picker over report templates (*.frx) under Paths.GetPathDocuments; on OK the chosen
/// templates are in outDocslist, on Cancel it stays empty.
/// </summary>
public class FPrintDocument : ThemeForm
    {
        public Docs outDoc;
        /// <summary>
        /// Result list that the caller reads after the dialog closes. SelectDoc and SelectAnyDoc
        /// append to it, and nothing in this form ever clears it.
        /// </summary>
        public List<Docs> outDocslist;
        /// <summary>
        /// Every template found by the constructor scan. Both tree layouts are built from it, the
        /// open-folder lookup searches it, and FormClosing walks it to dispose the images.
        /// </summary>
        List<Docs> docslist;

        /// <summary>
        /// When true, chbIsAllDocuments_CheckedChanged refuses to switch on multi-select and shows
        /// an info message instead.
        /// </summary>
        public bool isRedactCurrentDoc = false;

        #region Конструктор
        /// <summary>
        /// The lists are created before the scan fills them. InitializeComponent must run before
        /// FillTreeView because it creates tvPrintDocs.
        /// </summary>
        public FPrintDocument()
        {
            outDoc = new Docs();
            outDocslist = new List<Docs>();
            docslist = new List<Docs>();
            InitializeComponent();

            // For example, Country 2 gives the pattern "kz_*.frx", so kz_act.frx is listed and
            // ru_act.frx is not. Countries 0 and 1 share "ru_".
            string prefix = "ru_";
            switch (CurrentSettings_v2.Country)
            {
                case 0:
                case 1:
                    prefix = "ru_"; break;
                case 2:
                    prefix = "kz_"; break;
                default:
                    break;
            }

            // Only files whose name starts with the country prefix are listed; any country other
            // than 0, 1 or 2 keeps the "ru_" default. The search walks every subfolder, so one
            // unreadable or malformed file throws out of the constructor and the form is never
            // built.
            foreach (string file in Directory.EnumerateFiles(Paths.GetPathDocuments, $"{prefix}*.frx", SearchOption.AllDirectories))
            {
                // Every attribute read below is null-conditional, so a missing attribute leaves
                // its value null instead of throwing.
                XElement root = XDocument.Load(file).Root;
                string name = root?.Attribute("ReportInfo.Name")?.Value;
                string description = root?.Attribute("ReportInfo.Description")?.Value;
                string author = root?.Attribute("ReportInfo.Author")?.Value;

                // Name, description and author are read first as "ReportInfo.*" attributes on the
                // root and, when missing, from a child ReportInfo element. The picture is read
                // only from the root attribute.
                XElement node = root?.Element("ReportInfo");
                if (name == null)
                    name = node?.Attribute("Name")?.Value;
                if (description == null)
                    description = node?.Attribute("Description")?.Value;
                if (author == null)
                    author = node?.Attribute("Author")?.Value;
                string picture = root?.Attribute("ReportInfo.Picture")?.Value;

                // DocPath is just the name of the file's immediate parent folder, not a full path.
                // Two subfolders with the same name in different branches are merged into one
                // group in the tree.
                var d = new Docs()
                {
                    DocPath = Path.GetFileName(Path.GetDirectoryName(file)),
                    DocFilePath = file,
                    DocName = name,
                    Description = description,
                    Author = author,
                    PictureBase64 = picture
                };
                // Records are kept in enumeration order. FillTreeView sorts only the group names,
                // so templates inside a group keep this order.
                docslist.Add(d);

            }
            FillTreeView();
        }
        #endregion Конструктор

        private void FSelectPrintDocument_Load(object sender, EventArgs e) { }

        private void btnSearch_Click(object sender, EventArgs e) => FilterTreeView(ktbSearch.Text);

        #region Навигация по форме
        /// <summary>
        /// Clears the tree and rebuilds it from docslist, so any check marks set before the rebuild
        /// are lost.
        /// </summary>
        private void FillTreeView()
        {
            tvPrintDocs.Nodes.Clear();
            // One top-level node per distinct folder name, tagged with that name as a string.
            // Child nodes are tagged with their Docs; the other handlers rely on this
            // string-or-Docs tagging to tell groups from templates.
            foreach (var item in docslist.OrderBy(x => x.DocPath).Select(x => x.DocPath).Distinct())
            {
                TreeNode node = new TreeNode();
                node.Tag = item;

                // Translate_v2 supplies the folder's display name; when it gives nothing useful,
                // the raw folder name is shown instead.
                string NameDir = Translate_v2.Get(item);
                if (string.IsNullOrWhiteSpace(NameDir))
                    NameDir = item;

                node.Text = NameDir;
                foreach (var docsItem in docslist.Where(x => x.DocPath == item))
                {
                    TreeNode childNode = new TreeNode();
                    childNode.Tag = docsItem;
                    childNode.Text = docsItem.DocName;
                    node.Nodes.Add(childNode);
                }
                tvPrintDocs.Nodes.Add(node);
            }
        }

        /// <summary>
        /// The emptiness check reads the text box, not the argument; every caller passes
        /// ktbSearch.Text, so both are the same. A non-empty search shows a flat list of matching
        /// templates with no folder nodes.
        /// </summary>
        private void FilterTreeView(string textSearch)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(ktbSearch.Text))
                {
                    FillTreeView();
                    return;
                }
                tvPrintDocs.Nodes.Clear();
                // Templates with no name never match. The catch only logs errors, leaving the tree
                // cleared or partly filled.
                foreach (var item in docslist.Where(x => x.DocName != null && x.DocName.ToLower().Contains(textSearch.ToLower())))
                {
                    TreeNode node = new TreeNode();
                    node.Tag = item;
                    node.Text = item.DocName;
                    tvPrintDocs.Nodes.Add(node);
                }
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "", ELogStatus.Error, false, true);
            }
        }
        #endregion Навигация по форме

        #region Обработчики на клики пользователей по элементам формы
        /// <summary>
        /// This runs on every keystroke, and each call rebuilds the tree, so check marks made
        /// during multi-select are lost as soon as the search text changes.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e) => FilterTreeView(ktbSearch.Text);

        private void btnClearSearch_Click(object sender, EventArgs e)
        {
            // Once the text is empty, FilterTreeView falls back to the full grouped tree.
            ktbSearch.Clear();
            FilterTreeView(ktbSearch.Text);
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, which runs FPrintDocument_FormClosing.
        /// outDocslist is left unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) => DialogResult = DialogResult.Cancel;

        /// <summary>
        /// Single-pick path. Selecting a folder node (string tag) returns silently without closing
        /// the dialog. Only a missing node or a null tag produces the warning.
        /// </summary>
        private void SelectDoc()
        {
            // The flag covers two cases: no node is selected, or the selected node has no tag.
            // Both end in the warning below.
            bool noDocSelected = false;

            if (tvPrintDocs.SelectedNode == null)
                noDocSelected = true;
            if (!noDocSelected)
            {
                if (tvPrintDocs.SelectedNode.Tag == null)
                    noDocSelected = true;
            }
            if (tvPrintDocs.SelectedNode != null && !(tvPrintDocs.SelectedNode.Tag is Docs))
                return;
            if (noDocSelected)
            {
                AppLogs.MessageLog("Невозможно выбрать документ. Обратитесь к специалисту", ELogStatus.Warning, true);
                return;
            }

            // Adds rather than replaces, so outDocslist holds exactly one entry only if it was
            // empty before.
            outDocslist.Add((Docs) tvPrintDocs.SelectedNode.Tag);
            // This closes the dialog. FormClosing then disposes the returned template's image and
            // clears its base64, because the Docs object is the same one stored in docslist.
            DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Handles both layouts: with children, only the children's check marks are read, so a
        /// checked folder adds nothing by itself; without children (a filtered flat list or an
        /// empty folder), the node's own mark is read. It closes with OK even when nothing is
        /// checked, giving an empty list.
        /// </summary>
        private void SelectAnyDoc()
        {
            // Only top-level nodes and their direct children are visited. That is enough for the
            // two-level tree FillTreeView builds and for the flat search list.
            foreach (TreeNode item in tvPrintDocs.Nodes)
            {
                if (item.Nodes.Count > 0)
                {
                    foreach (TreeNode child in item.Nodes)
                    {
                        if (child.Checked && child.Tag != null && child.Tag is Docs)
                            outDocslist.Add((Docs) child.Tag);
                    }
                }
                else
                {
                    if(item.Checked && item.Tag != null && item.Tag is Docs)
                    outDocslist.Add((Docs)item.Tag);
                }
            }
            DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// The multi-select toggle chooses the path. With it on, the highlighted node is ignored
        /// and only check marks count.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (kcbIsSelectDocuments.Checked)
                SelectAnyDoc();
            else SelectDoc();
        }

        /// <summary>
        /// This updates the preview for selection by mouse or keyboard. The try/catch keeps a
        /// failing image or tag from escaping the event handler and only logs the error.
        /// </summary>
        private void tvPrintDocs_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (tvPrintDocs.SelectedNode == null)
                    return;
                if (tvPrintDocs.SelectedNode.Tag == null)
                    return;
                // The stretch mode is set before the type check, so selecting a folder also sets
                // it but leaves the previous preview and description showing.
                pbImage.SizeMode = PictureBoxSizeMode.StretchImage;
                if (!(tvPrintDocs.SelectedNode.Tag is Docs))
                    return;
                Docs d = (Docs) tvPrintDocs.SelectedNode.Tag;
                pbImage.Image = d.Image;

                // For example, author "A" and description "B" display as two lines, "Автор: A" and
                // "Описание: B". A null author or description shows as empty text after the label.
                lblDescription.Text = "Автор: " + d.Author + "\nОписание: " + d.Description;

            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FPrintDocument.tvPrintDocs_AfterSelect]", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// On a folder node SelectDoc returns without closing, so a double-click only completes a
        /// pick on a template.
        /// </summary>
        private void tvPrintDocs_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The node is looked up from the current cursor position rather than taken from the
            // event args.
            var clickPoint = tvPrintDocs.PointToClient(Control.MousePosition);
            var node = tvPrintDocs.GetNodeAt(clickPoint);
            if (node == null)
                return;
            tvPrintDocs.SelectedNode = node;
            SelectDoc();
        }

        /// <summary>
        /// Enter always goes through the single-pick path, even when multi-select is on. It
        /// confirms only the highlighted template and ignores the check marks.
        /// </summary>
        private void tvPrintDocs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            SelectDoc();

        }

        /// <summary>
        /// Clicking makes the node under the cursor the selected node, which also triggers the
        /// AfterSelect preview.
        /// </summary>
        private void tvPrintDocs_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var clickPoint = tvPrintDocs.PointToClient(Control.MousePosition);
            var node = tvPrintDocs.GetNodeAt(clickPoint);
            if (node == null)
                return;
            tvPrintDocs.SelectedNode = node;
            // Checking is only cascaded when check boxes are on, copying the clicked node's state
            // to all of its descendants.
            if (kcbIsSelectDocuments.Checked)
                treeViewChangeCheckBox(node);
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            if (tvPrintDocs.SelectedNode == null)
            {
                // No selection opens the template root. Otherwise the folder holding the selected
                // template, or the first template of the selected group, is opened.
                System.Diagnostics.Process.Start(Paths.GetPathDocuments ?? "");
                return;
            }
            var tag = tvPrintDocs.SelectedNode.Tag;
            var path = string.Empty;
            // A string tag marks a group node. Because same-named folders are merged into one
            // group, this opens the folder of the first template in docslist whose DocPath
            // matches.
            if (tag is string)
                path = docslist.FirstOrDefault(x => x.DocPath == (string) tag)?.DocFilePath;
            else if (tag is Docs)
                path = ((Docs) tag).DocFilePath;

            if (string.IsNullOrWhiteSpace(path))
                return;
            // This passes the directory that contains the template file, not the file itself.
            System.Diagnostics.Process.Start(Path.GetDirectoryName(path));

        }
        #endregion Обработчики на клики пользователей по элементам формы

        /// <summary>
        /// Recursive, with depth equal to the subtree depth; in the trees built here that is one
        /// level below a group. Each child takes the parent's current Checked value, so unchecking
        /// a group unchecks all of its templates.
        /// </summary>
        private void treeViewChangeCheckBox(TreeNode Node)
        {
            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                Node.Nodes[i].Checked = Node.Checked;
                treeViewChangeCheckBox(Node.Nodes[i]);
            }
        }

        /// <summary>
        /// Toggling the button switches tree check boxes on or off. btnSave_Click reads the same
        /// state to choose between single and multiple selection.
        /// </summary>
        private void chbIsAllDocuments_CheckedChanged(object sender, EventArgs e)
        {
            // While an existing document is being edited, multi-select is refused and the button
            // is switched back. The nested CheckedChanged then runs with Checked false and turns
            // the tree's check boxes off.
            if (isRedactCurrentDoc && kcbIsSelectDocuments.Checked)
            {
                AppLogs.ShowInfo("Было выбрано редактирование текущего документа. Массовый выбор документов возможен только при добавлении документов.");
                kcbIsSelectDocuments.Checked = false;
                return;
            }
            tvPrintDocs.CheckBoxes = kcbIsSelectDocuments.Checked;
        }

        private void FPrintDocument_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Preview images of every loaded template and every returned one are disposed and
            // their base64 cleared. The returned Docs therefore carry no picture after the form
            // closes.
            foreach (var item in docslist)
            {
                if (item.Image != null)
                {
                    item.Image.Dispose();
                    item.PictureBase64 = string.Empty;
                }
            }
            // Entries here are the Docs objects taken from node tags, and those come from
            // docslist. They are therefore the same instances the first loop has just processed.
            foreach (var item in outDocslist)
            {
                if (item.Image != null)
                {
                    item.Image.Dispose();
                    item.PictureBase64 = string.Empty;
                }

            }
        }

        #region Код конструктора формы
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private PictureBox pbImage;
        private Label lblDescription;
        private TreeView tvPrintDocs;
        private TableLayoutPanel tlpForm;
        private TableLayoutPanel tlpTop;
        private Panel panel1;
        private KryptonTextBox ktbSearch;
        private ButtonSpecAny bsaClear;
        private ButtonSpecAny bsaSearch;
        private FlowLayoutPanel flpTop;
        private FlowLayoutPanel flpSpecial;
        private KryptonButton kbOpenFolder;
        private KryptonButton kbSave;
        private KryptonButton kbClose;
        private KryptonGroupBox kgbTemplates;
        private KryptonGroupBox kgbImage;
        private KryptonCheckButton kcbIsSelectDocuments;

        /// <summary>
        /// Disposes the component container when it exists, then lets the base form dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler. The top row is 50 px high and holds the
        /// Select/Close buttons, the folder and multi-select buttons, and the search box. Below it
        /// the tree and the preview split the width about 38.6% to 61.4%, with a 50 px description
        /// row underneath. Renaming any handler method requires updating its wiring here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FPrintDocument));
            tlpMain = new TableLayoutPanel();
            lblDescription = new Label();
            kgbTemplates = new KryptonGroupBox();
            tvPrintDocs = new TreeView();
            kgbImage = new KryptonGroupBox();
            pbImage = new PictureBox();
            tlpForm = new TableLayoutPanel();
            tlpTop = new TableLayoutPanel();
            panel1 = new Panel();
            ktbSearch = new KryptonTextBox();
            bsaClear = new ButtonSpecAny();
            bsaSearch = new ButtonSpecAny();
            flpTop = new FlowLayoutPanel();
            kbSave = new KryptonButton();
            kbClose = new KryptonButton();
            flpSpecial = new FlowLayoutPanel();
            kbOpenFolder = new KryptonButton();
            kcbIsSelectDocuments = new KryptonCheckButton();
            tlpMain.SuspendLayout();
            ((ISupportInitialize)kgbTemplates).BeginInit();
            ((ISupportInitialize)kgbTemplates.Panel).BeginInit();
            kgbTemplates.Panel.SuspendLayout();
            kgbTemplates.SuspendLayout();
            ((ISupportInitialize)kgbImage).BeginInit();
            ((ISupportInitialize)kgbImage.Panel).BeginInit();
            kgbImage.Panel.SuspendLayout();
            kgbImage.SuspendLayout();
            ((ISupportInitialize)pbImage).BeginInit();
            tlpForm.SuspendLayout();
            tlpTop.SuspendLayout();
            panel1.SuspendLayout();
            flpTop.SuspendLayout();
            flpSpecial.SuspendLayout();
            SuspendLayout();

            // tlpMain
            tlpMain.ColumnCount = 2;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 38.62434F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 61.37566F));
            tlpMain.Controls.Add(lblDescription, 0, 1);
            tlpMain.Controls.Add(kgbTemplates, 0, 0);
            tlpMain.Controls.Add(kgbImage, 1, 0);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(2, 52);
            tlpMain.Margin = new Padding(2);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.Size = new Size(750, 428);
            tlpMain.TabIndex = 0;

            // lblDescription
            tlpMain.SetColumnSpan(lblDescription, 2);
            lblDescription.Dock = DockStyle.Fill;
            lblDescription.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            lblDescription.Location = new Point(3, 378);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(744, 50);
            lblDescription.TabIndex = 113;
            lblDescription.TextAlign = ContentAlignment.MiddleLeft;

            // kgbTemplates
            kgbTemplates.CaptionStyle = LabelStyle.GroupBoxCaption;
            kgbTemplates.Dock = DockStyle.Fill;
            kgbTemplates.GroupBackStyle = (PaletteBackStyle)21;
            kgbTemplates.GroupBorderStyle = (PaletteBorderStyle)21;
            kgbTemplates.Location = new Point(3, 3);
            kgbTemplates.Name = "kgbTemplates";
            kgbTemplates.Panel.Controls.Add(tvPrintDocs);
            kgbTemplates.Size = new Size(283, 372);
            kgbTemplates.StateCommon.Back.Color1 = Color.White;
            kgbTemplates.StateCommon.Back.ImageStyle = PaletteImageStyle.Inherit;
            kgbTemplates.TabIndex = 114;
            kgbTemplates.Values.Heading = "Шаблоны";

            // tvPrintDocs
            tvPrintDocs.AllowDrop = true;
            tvPrintDocs.BackColor = Color.White;
            tvPrintDocs.BorderStyle = BorderStyle.None;
            tvPrintDocs.Dock = DockStyle.Fill;
            tvPrintDocs.FullRowSelect = true;
            tvPrintDocs.HideSelection = false;
            tvPrintDocs.HotTracking = true;
            tvPrintDocs.Location = new Point(0, 0);
            tvPrintDocs.Name = "tvPrintDocs";
            tvPrintDocs.ShowNodeToolTips = true;
            tvPrintDocs.Size = new Size(279, 348);
            tvPrintDocs.TabIndex = 114;
            tvPrintDocs.AfterSelect += new TreeViewEventHandler(tvPrintDocs_AfterSelect);
            tvPrintDocs.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvPrintDocs_NodeMouseClick);
            tvPrintDocs.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvPrintDocs_NodeMouseDoubleClick);
            tvPrintDocs.KeyDown += new KeyEventHandler(tvPrintDocs_KeyDown);

            // kgbImage
            kgbImage.CaptionStyle = LabelStyle.GroupBoxCaption;
            kgbImage.Dock = DockStyle.Fill;
            kgbImage.GroupBackStyle = (PaletteBackStyle)21;
            kgbImage.GroupBorderStyle = (PaletteBorderStyle)21;
            kgbImage.Location = new Point(292, 3);
            kgbImage.Name = "kgbImage";
            kgbImage.Panel.Controls.Add(pbImage);
            kgbImage.Size = new Size(455, 372);
            kgbImage.StateCommon.Back.Color1 = Color.White;
            kgbImage.StateCommon.Back.ImageStyle = PaletteImageStyle.Inherit;
            kgbImage.TabIndex = 115;
            kgbImage.Values.Heading = "Пример";

            // pbImage
            pbImage.Dock = DockStyle.Fill;
            pbImage.Location = new Point(0, 0);
            pbImage.Margin = new Padding(2);
            pbImage.Name = "pbImage";
            pbImage.Size = new Size(451, 348);
            pbImage.TabIndex = 112;
            pbImage.TabStop = false;

            // tlpForm
            tlpForm.BackColor = Color.Transparent;
            tlpForm.ColumnCount = 1;
            tlpForm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpForm.Controls.Add(tlpTop, 0, 0);
            tlpForm.Controls.Add(tlpMain, 0, 1);
            tlpForm.Dock = DockStyle.Fill;
            tlpForm.Location = new Point(3, 0);
            tlpForm.Name = "tlpForm";
            tlpForm.RowCount = 2;
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpForm.Size = new Size(754, 482);
            tlpForm.TabIndex = 1;

            // tlpTop
            tlpTop.ColumnCount = 3;
            tlpForm.SetColumnSpan(tlpTop, 2);
            tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230F));
            tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 240F));
            tlpTop.Controls.Add(panel1, 2, 0);
            tlpTop.Controls.Add(flpTop, 0, 0);
            tlpTop.Controls.Add(flpSpecial, 1, 0);
            tlpTop.Dock = DockStyle.Fill;
            tlpTop.Location = new Point(0, 0);
            tlpTop.Margin = new Padding(0);
            tlpTop.Name = "tlpTop";
            tlpTop.RowCount = 1;
            tlpTop.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpTop.Size = new Size(754, 50);
            tlpTop.TabIndex = 105;

            // panel1
            panel1.BackColor = Color.Transparent;
            panel1.Controls.Add(ktbSearch);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(514, 0);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(240, 50);
            panel1.TabIndex = 105;

            // ktbSearch
            ktbSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ktbSearch.ButtonSpecs.AddRange(new ButtonSpecAny[] { bsaClear, bsaSearch });
            ktbSearch.CueHint.Color1 = Color.DimGray;
            ktbSearch.CueHint.CueHintText = "Поиск";
            ktbSearch.CueHint.Font = new Font("Segoe UI Variable Display", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            ktbSearch.CueHint.Padding = new Padding(0);
            ktbSearch.CueHint.TextH = PaletteRelativeAlign.Near;
            ktbSearch.Location = new Point(7, 10);
            ktbSearch.Name = "ktbSearch";
            ktbSearch.Size = new Size(225, 31);
            ktbSearch.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            ktbSearch.StateCommon.Border.ImageStyle = PaletteImageStyle.Inherit;
            ktbSearch.StateCommon.Border.Rounding = 4F;
            ktbSearch.StateCommon.Content.Font = new Font("Segoe UI Variable Display", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            ktbSearch.StateNormal.Back.Color1 = Color.FromArgb(242, 242, 249);
            ktbSearch.TabIndex = 0;
            ktbSearch.WordWrap = false;
            ktbSearch.TextChanged += new EventHandler(tbSearch_TextChanged);

            // bsaClear
            bsaClear.Image = (Image)resources.GetObject("bsaClear.Image");
            bsaClear.Style = PaletteButtonStyle.Inherit;
            bsaClear.ToolTipStyle = LabelStyle.ToolTip;
            bsaClear.Type = PaletteButtonSpecStyle.Generic;
            bsaClear.UniqueName = "5af66001fa12478abb054e9a3a36d709";
            bsaClear.Click += new EventHandler(btnClearSearch_Click);

            // bsaSearch
            bsaSearch.Image = (Image)resources.GetObject("bsaSearch.Image");
            bsaSearch.Style = PaletteButtonStyle.Inherit;
            bsaSearch.ToolTipStyle = LabelStyle.ToolTip;
            bsaSearch.Type = PaletteButtonSpecStyle.Generic;
            bsaSearch.UniqueName = "3d5900441b10422fa318c89825575cfb";
            bsaSearch.Click += new EventHandler(btnSearch_Click);

            // flpTop
            flpTop.BackColor = Color.Transparent;
            flpTop.Controls.Add(kbSave);
            flpTop.Controls.Add(kbClose);
            flpTop.Dock = DockStyle.Fill;
            flpTop.Location = new Point(0, 0);
            flpTop.Margin = new Padding(0);
            flpTop.Name = "flpTop";
            flpTop.Size = new Size(230, 50);
            flpTop.TabIndex = 104;

            // kbSave
            kbSave.Cursor = Cursors.Hand;
            kbSave.Location = new Point(3, 3);
            kbSave.Name = "kbSave";
            kbSave.OverrideDefault.Back.Color1 = Color.White;
            kbSave.OverrideDefault.Back.Color2 = Color.White;
            kbSave.OverrideDefault.Back.ImageStyle = PaletteImageStyle.Inherit;
            kbSave.OverrideDefault.Border.Color1 = Color.Gainsboro;
            kbSave.OverrideDefault.Border.DrawBorders = PaletteDrawBorders.All;
            kbSave.OverrideDefault.Border.ImageStyle = PaletteImageStyle.Inherit;
            kbSave.Size = new Size(119, 44);
            kbSave.StateCommon.Back.Color1 = Color.White;
            kbSave.StateCommon.Back.Color2 = Color.White;
            kbSave.StateCommon.Back.ImageStyle = PaletteImageStyle.Inherit;
            kbSave.StateCommon.Border.Color1 = Color.Gainsboro;
            kbSave.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kbSave.StateCommon.Border.ImageStyle = PaletteImageStyle.Inherit;
            kbSave.StateCommon.Border.Rounding = 20F;
            kbSave.StateCommon.Content.ShortText.Font = new Font("Segoe UI Variable Display", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            kbSave.StateCommon.Content.ShortText.ImageStyle = PaletteImageStyle.Inherit;
            kbSave.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Center;
            kbSave.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            kbSave.StateCommon.Content.ShortText.Trim = PaletteTextTrim.Inherit;
            kbSave.StateTracking.Back.Color1 = Color.Transparent;
            kbSave.StateTracking.Back.ImageStyle = PaletteImageStyle.Inherit;
            kbSave.StateTracking.Border.Color1 = Color.DarkOrange;
            kbSave.StateTracking.Border.DrawBorders = PaletteDrawBorders.All;
            kbSave.StateTracking.Border.ImageStyle = PaletteImageStyle.Inherit;
            kbSave.StateTracking.Border.Rounding = 20F;
            kbSave.TabIndex = 24;
            kbSave.Values.Image = (Image)resources.GetObject("kbSave.Values.Image");
            kbSave.Values.Text = "Выбрать";
            kbSave.Click += new EventHandler(btnSave_Click);

            // kbClose
            kbClose.Cursor = Cursors.Hand;
            kbClose.Location = new Point(128, 3);
            kbClose.Name = "kbClose";
            kbClose.OverrideDefault.Back.Color1 = Color.Transparent;
            kbClose.OverrideDefault.Back.Color2 = Color.Transparent;
            kbClose.OverrideDefault.Back.ImageStyle = PaletteImageStyle.Inherit;
            kbClose.OverrideDefault.Border.Color1 = Color.Gainsboro;
            kbClose.OverrideDefault.Border.DrawBorders = PaletteDrawBorders.All;
            kbClose.OverrideDefault.Border.ImageStyle = PaletteImageStyle.Inherit;
            kbClose.OverrideDefault.Border.Rounding = 20F;
            kbClose.Size = new Size(94, 44);
            kbClose.StateCommon.Back.Color1 = Color.Transparent;
            kbClose.StateCommon.Back.Color2 = Color.Transparent;
            kbClose.StateCommon.Back.ImageStyle = PaletteImageStyle.Inherit;
            kbClose.StateCommon.Border.Color1 = Color.Gainsboro;
            kbClose.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kbClose.StateCommon.Border.ImageStyle = PaletteImageStyle.Inherit;
            kbClose.StateCommon.Border.Rounding = 20F;
            kbClose.StateCommon.Content.ShortText.Font = new Font("Segoe UI Variable Display", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            kbClose.StateCommon.Content.ShortText.ImageStyle = PaletteImageStyle.Inherit;
            kbClose.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Center;
            kbClose.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            kbClose.StateCommon.Content.ShortText.Trim = PaletteTextTrim.Inherit;
            kbClose.StateTracking.Back.Color1 = Color.Transparent;
            kbClose.StateTracking.Back.ImageStyle = PaletteImageStyle.Inherit;
            kbClose.StateTracking.Border.Color1 = Color.Firebrick;
            kbClose.StateTracking.Border.DrawBorders = PaletteDrawBorders.All;
            kbClose.StateTracking.Border.ImageStyle = PaletteImageStyle.Inherit;
            kbClose.StateTracking.Border.Rounding = 20F;
            kbClose.TabIndex = 25;
            kbClose.Values.Text = "Закрыть";
            kbClose.Click += new EventHandler(btnCancel_Click);

            // flpSpecial
            flpSpecial.Controls.Add(kbOpenFolder);
            flpSpecial.Controls.Add(kcbIsSelectDocuments);
            flpSpecial.Dock = DockStyle.Fill;
            flpSpecial.FlowDirection = FlowDirection.RightToLeft;
            flpSpecial.Location = new Point(230, 0);
            flpSpecial.Margin = new Padding(0);
            flpSpecial.Name = "flpSpecial";
            flpSpecial.Size = new Size(284, 50);
            flpSpecial.TabIndex = 106;

            // kbOpenFolder
            kbOpenFolder.Cursor = Cursors.Hand;
            kbOpenFolder.Location = new Point(237, 3);
            kbOpenFolder.Name = "kbOpenFolder";
            kbOpenFolder.OverrideDefault.Back.Color1 = Color.White;
            kbOpenFolder.OverrideDefault.Back.Color2 = Color.White;
            kbOpenFolder.OverrideDefault.Back.ImageStyle = PaletteImageStyle.Inherit;
            kbOpenFolder.OverrideDefault.Border.Color1 = Color.Gainsboro;
            kbOpenFolder.OverrideDefault.Border.DrawBorders = PaletteDrawBorders.All;
            kbOpenFolder.OverrideDefault.Border.ImageStyle = PaletteImageStyle.Inherit;
            kbOpenFolder.Size = new Size(44, 44);
            kbOpenFolder.StateCommon.Back.Color1 = Color.White;
            kbOpenFolder.StateCommon.Back.Color2 = Color.White;
            kbOpenFolder.StateCommon.Back.ImageStyle = PaletteImageStyle.Inherit;
            kbOpenFolder.StateCommon.Border.Color1 = Color.Gainsboro;
            kbOpenFolder.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kbOpenFolder.StateCommon.Border.ImageStyle = PaletteImageStyle.Inherit;
            kbOpenFolder.StateCommon.Border.Rounding = 20F;
            kbOpenFolder.StateCommon.Content.ShortText.Font = new Font("Segoe UI Variable Display", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            kbOpenFolder.StateCommon.Content.ShortText.ImageStyle = PaletteImageStyle.Inherit;
            kbOpenFolder.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Center;
            kbOpenFolder.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            kbOpenFolder.StateCommon.Content.ShortText.Trim = PaletteTextTrim.Inherit;
            kbOpenFolder.StateTracking.Back.Color1 = Color.Transparent;
            kbOpenFolder.StateTracking.Back.ImageStyle = PaletteImageStyle.Inherit;
            kbOpenFolder.StateTracking.Border.Color1 = Color.DarkOrange;
            kbOpenFolder.StateTracking.Border.DrawBorders = PaletteDrawBorders.All;
            kbOpenFolder.StateTracking.Border.ImageStyle = PaletteImageStyle.Inherit;
            kbOpenFolder.StateTracking.Border.Rounding = 20F;
            kbOpenFolder.TabIndex = 108;
            kbOpenFolder.Tag = "";
            kbOpenFolder.ToolTipValues.Description = "Открывает католог где хранятся все файлы шалонов";
            kbOpenFolder.ToolTipValues.EnableToolTips = true;
            kbOpenFolder.ToolTipValues.Heading = "Открыть каталог";
            kbOpenFolder.ToolTipValues.Image = (Image)resources.GetObject("resource.Image");
            kbOpenFolder.ToolTipValues.ToolTipStyle = LabelStyle.SuperTip;
            kbOpenFolder.Values.Image = (Image)resources.GetObject("kbOpenFolder.Values.Image");
            kbOpenFolder.Values.Text = "";
            kbOpenFolder.Click += new EventHandler(btnOpenFolder_Click);

            // kcbIsSelectDocuments
            kcbIsSelectDocuments.Cursor = Cursors.Hand;
            kcbIsSelectDocuments.Location = new Point(64, 3);
            kcbIsSelectDocuments.Name = "kcbIsSelectDocuments";
            kcbIsSelectDocuments.OverrideDefault.Back.Color1 = Color.Transparent;
            kcbIsSelectDocuments.OverrideDefault.Back.Color2 = Color.Transparent;
            kcbIsSelectDocuments.OverrideDefault.Back.ImageStyle = PaletteImageStyle.Inherit;
            kcbIsSelectDocuments.Size = new Size(167, 44);
            kcbIsSelectDocuments.StateCheckedNormal.Back.Color1 = Color.White;
            kcbIsSelectDocuments.StateCheckedNormal.Back.Color2 = Color.White;
            kcbIsSelectDocuments.StateCheckedNormal.Back.ImageStyle = PaletteImageStyle.Inherit;
            kcbIsSelectDocuments.StateCheckedTracking.Back.Color1 = Color.White;
            kcbIsSelectDocuments.StateCheckedTracking.Back.Color2 = Color.White;
            kcbIsSelectDocuments.StateCheckedTracking.Back.ImageStyle = PaletteImageStyle.Inherit;
            kcbIsSelectDocuments.StateCommon.Back.Color1 = Color.Transparent;
            kcbIsSelectDocuments.StateCommon.Back.Color2 = Color.Transparent;
            kcbIsSelectDocuments.StateCommon.Back.ImageStyle = PaletteImageStyle.Inherit;
            kcbIsSelectDocuments.StateCommon.Border.Color1 = Color.Gainsboro;
            kcbIsSelectDocuments.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kcbIsSelectDocuments.StateCommon.Border.ImageStyle = PaletteImageStyle.Inherit;
            kcbIsSelectDocuments.StateCommon.Border.Rounding = 4F;
            kcbIsSelectDocuments.StateCommon.Content.ShortText.Font = new Font("Segoe UI Variable Display", 9.75F);
            kcbIsSelectDocuments.StateCommon.Content.ShortText.ImageStyle = PaletteImageStyle.Inherit;
            kcbIsSelectDocuments.StateCommon.Content.ShortText.Trim = PaletteTextTrim.Inherit;
            kcbIsSelectDocuments.TabIndex = 113;
            kcbIsSelectDocuments.Values.Image = (Image)resources.GetObject("kcbIsSelectDocuments.Values.Image");
            kcbIsSelectDocuments.Values.ImageStates.ImageCheckedNormal = (Image)resources.GetObject("kcbIsSelectDocuments.Values.ImageStates.ImageCheckedNormal");
            kcbIsSelectDocuments.Values.ImageStates.ImageCheckedTracking = (Image)resources.GetObject("kcbIsSelectDocuments.Values.ImageStates.ImageCheckedTracking");
            kcbIsSelectDocuments.Values.Text = "Выбор нескольких\r\nшаблонов";
            kcbIsSelectDocuments.CheckedChanged += new EventHandler(chbIsAllDocuments_CheckedChanged);

            // FPrintDocument
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(760, 485);
            Controls.Add(tlpForm);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(2);
            Name = "FPrintDocument";
            Padding = new Padding(3, 0, 3, 3);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Выберите документ";
            FormClosing += new FormClosingEventHandler(FPrintDocument_FormClosing);
            Load += new EventHandler(FSelectPrintDocument_Load);
            tlpMain.ResumeLayout(false);
            ((ISupportInitialize)kgbTemplates.Panel).EndInit();
            kgbTemplates.Panel.ResumeLayout(false);
            ((ISupportInitialize)kgbTemplates).EndInit();
            kgbTemplates.ResumeLayout(false);
            ((ISupportInitialize)kgbImage.Panel).EndInit();
            kgbImage.Panel.ResumeLayout(false);
            ((ISupportInitialize)kgbImage).EndInit();
            kgbImage.ResumeLayout(false);
            ((ISupportInitialize)pbImage).EndInit();
            tlpForm.ResumeLayout(false);
            tlpTop.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            flpTop.ResumeLayout(false);
            flpSpecial.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion Код конструктора формы
    }
}
