/*
 * Lists the FastReport .frx templates found in the label template folder and opens them in the
 * FastReport designer, fed with the records the user has picked. The constructor builds the
 * in-memory template table and binds it, fills the operation, object, quantity, organization and
 * price-group boxes, then calls LoadTemplate and Deserializing before choosing defaults. The edit
 * button's handler routes by SelectedMethod to the user, partner or general editing path. The user
 * and partner editors take either a five-record sample (when IsEditTemplate is set) or the checked
 * rows of bsDictionary, register them under a fixed data source name, and open the designer on an
 * embedded sample or on the template selected in bsTemplates.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FastReport;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.LabelManager;
using LormeVan.Resources;
using CurrentSettings = LormeVan.BusinesLogic.CurrentSettings_v2;

namespace LormeVan.TeltaRex.Modules.LabelManager
{
    /// <summary>
    /// Форма печати этикеток/ценников
    /// </summary>
    public partial class FLabelManager : Form
    {
        #region private поля

        private int LastLabel { get; set; }
        /// <summary>
        /// Compared with the tab names "tpSelectedUsers" and "tpSelectedPartners" in
        /// btnEditTemplate_Click; any other value, null included, leads to EditTemplate.
        /// </summary>
        private string SelectedMethod { get; set; }
        /// <summary>
        /// When true, the user and partner editors ignore bsDictionary and take the first five
        /// users or partners as sample data for the designer.
        /// </summary>
        private bool IsEditTemplate { get; set; }
        private BindingSource bsTemplates = new BindingSource();
        /// <summary>
        /// Rows read here must expose IsCheck, ForPrint and ID columns, which the editors parse to
        /// decide what to print.
        /// </summary>
        private BindingSource bsDictionary = new BindingSource();
        /// <summary>
        /// Holds two string columns, FilePath (full path, hidden in the grid) and Name (file name
        /// without extension), refilled by LoadTemplate.
        /// </summary>
        private DataTable dtTemplates = new DataTable("Templates");
        private int ObjectID { get; set; }
        private Labels labels = new Labels();
        private int priceGroupId;
        private AutoCompleteStringCollection ListDisplayName;
        private bool isGoodsAttributes;

        #endregion

        #region Элементы управления

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpMain;
        private Panel pBottomButtons;
        private Button btnRightAction;
        private Button btnLeftAction;
        private DataGridView dgvTemplates;
        private DataGridViewTextBoxColumn colFilePath;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private TabControl tcMain;
        private TabPage tpMethods;
        private Button btnSelectedGoods;
        private TabPage tpSelectedGoods;
        private DataGridView dgvDictionary;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private TabPage tpTemplates;
        private Button btnSelectedAttributes;
        private Label lblButtonInfo;
        private Button btnAllGoods;
        private Button btnGoodsInOperations;
        private Button btnSelectedPartners;
        private TableLayoutPanel tlpMethods;
        private FlowLayoutPanel flpMethods;
        private TableLayoutPanel tlpTemplates;
        private Label lblInfoPrint;
        private TableLayoutPanel tlpSelectedGoods;
        private TableLayoutPanel tlpFilters;
        private FlowLayoutPanel flpRangeMax;
        private Label lblRangeMax;
        private Label lblTypeOperation;
        private ComboBox cbTypeOperation;
        private Label lblRange;
        private FlowLayoutPanel flpRangeMin;
        private Label lblRangeMin;
        private Label lblObject;
        private ComboBox cbObjects;
        private TextBox tbRangeMax;
        private TextBox tbRangeMin;
        private Button btnLoadGoodsDocuments;
        private Panel pOptions;
        private Label lblQuantityLabels;
        private ComboBox cbQuantityLabels;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private ContextMenuStrip cmsMain;
        private ToolStripMenuItem tsmiEnabledAllPositions;
        private ToolStripMenuItem tsmiDisabledAllPositions;
        private Panel pSearch;
        private Button btnSearch;
        private TextBox tbSearch;
        private ToolStripSeparator tsmiLine1;
        private ToolStripMenuItem tsmiClearSelectedGoods;
        private ToolTip ttMain;
        private Panel pOrganization;
        private ComboBox cbOrganization;
        private Label lblOrganization;
        private ContextMenuStrip cmsAdvanced;
        private ToolStripMenuItem tsmiPriceTagDefault;
        private ToolStripMenuItem tsmiLabelDefault;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmiAttributePriceTagDefault;
        private ToolStripMenuItem tsmiAttributeLabelDefault;
        private Button btnAddEditTemplates;
        private Button btnSelectedUsers;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmiSaveState;
        private ComboBox cbTemplate;
        private Label lblNewTemplate;
        private Button btnCreateTemplate;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private Label lblPriceGroup;
        private ComboBox cbPriceGroup;
        private Button btnOpenFolderImages;
        private TableLayoutPanel tlpIcons;
        private Label lblIcons;
        private KryptonHeaderGroup khgDocLoad;
        private KryptonHeaderGroup khgGoods;
        private ButtonSpecHeaderGroup bshgGroups;
        private TableLayoutPanel tlpSelectItems;
        private KryptonHeaderGroup khgTemplates;
        private ButtonSpecHeaderGroup bshgEditTemplate;
        private TableLayoutPanel tlpTemplateItems;
        private KryptonHeaderGroup khgOptions;
        private ButtonSpecHeaderGroup bshgRefreshTemplates;
        private ButtonSpecHeaderGroup bshgFolderTemplates;
        private KryptonHeaderGroup khgMethods;

        #endregion

        #region public поля

        /// <summary>
        /// These four defaults are read from CurrentSettings once, when the form is constructed.
        /// </summary>
        public string LabelDefault = CurrentSettings.LabelDefault;
        public string PriceTagDefault = CurrentSettings.PriceTagDefault;
        public string AttributeLabelDefault = CurrentSettings.AttributeLabelDefault;
        public string AttributePriceTagDefault = CurrentSettings.AttributePriceTagDefault;

        #endregion

        public FLabelManager()
        {
            // The columns are added before the table is bound, so the grid built by
            // InitializeComponent finds both FilePath and Name when it is bound below.
            dtTemplates.Columns.Add("FilePath");
            dtTemplates.Columns.Add("Name");
            bsTemplates.DataSource = dtTemplates;

            InitializeComponent();

            // The grid exists only after InitializeComponent, so binding must come after that
            // call.
            dgvTemplates.DataSource = bsTemplates;

            cbTypeOperation.DataSource = OperationType.All;
            cbTypeOperation.ValueMember = "ID";
            cbTypeOperation.DisplayMember = "Name";

            // Only objects with Status 1 are offered; ToList makes a new list, so adding the extra
            // entry leaves TeltaRexData.Objects unchanged.
            var objects = TeltaRexData.Objects.Where(o => o.Status == 1).ToList();
            // The entry with ID 0 stands for all objects and is what SelectedValue 0 selects.
            objects.Add(new Object_v3 { ID = 0, DisplayName = Lang.Все });

            cbObjects.ValueMember = "ID";
            cbObjects.DisplayMember = "DisplayName";
            cbObjects.DataSource = objects;
            // A user with ObjectID 0 may pick any object, so the box is enabled and starts at
            // ObjectID; any other user is fixed to their own object and the box is disabled.
            cbObjects.SelectedValue = CurrentSettings.ActiveUser.ObjectID == 0 ? ObjectID : CurrentSettings.ActiveUser.ObjectID;
            cbObjects.Enabled = CurrentSettings.ActiveUser.ObjectID == 0;

            // Index 0 is one label per position and index 1 the given quantity; index 2, by stock
            // on hand, exists only when HideRealQuantity is false, so the box holds two or three
            // items.
            cbQuantityLabels.Items.Add(Lang.ПоОднойНаПозицию);
            cbQuantityLabels.Items.Add(Lang.УказанноеКоличество);

            if (!Configuration_v2.GetBool("HideRealQuantity", false, -1))
                cbQuantityLabels.Items.Add(Lang.ПоНаличию);


            cbQuantityLabels.SelectedIndex = 0;

            cbOrganization.ValueMember = "ID";
            cbOrganization.DisplayMember = "DisplayName";
            cbOrganization.DataSource = TeltaRexData.Organizations.ToList();


            cbPriceGroup.ValueMember = "ID";
            cbPriceGroup.DisplayMember = "Name";
            cbPriceGroup.DataSource = TeltaRexData.PriceGroups.ToList();

            LoadTemplate();

            Deserializing();

            // If Deserializing left no organization chosen, the first one in the list is selected.
            if (cbOrganization.SelectedValue == null)
                cbOrganization.SelectedIndex = 0;

            // With auto generation off the grid shows only its designer columns, whatever extra
            // columns the bound rows carry.
            dgvDictionary.AutoGenerateColumns = false;

            cbTemplate.SelectedIndex = 0;
        }

        private void LoadTemplate()
        {
            // Clearing first lets this method be called again, as after a new template is saved,
            // without listing files twice.
            dtTemplates.Rows.Clear();

            // Only the folder itself is scanned, not its subfolders.
            foreach (string file in Directory.GetFiles(Paths.GetPathTemplateLabel))
            {
                var fileInfo = new FileInfo(file);
                // The comparison is case-sensitive, so a file named "Label.FRX" is skipped while
                // "Label.frx" is listed with the name "Label".
                if (fileInfo.Extension != ".frx") continue;
                // The row is added to the table itself, so the grid shows one row per template (under Mono a
                // row added through bsTemplates.AddNew showed twice, and the grid's rows no longer matched the list).
                dtTemplates.Rows.Add(file, Path.GetFileNameWithoutExtension(fileInfo.Name));
                bsTemplates.EndEdit();
            }

            // The path stays in the row for loading but is hidden from the user; the column must
            // be named colFilePath in the designer.
            dgvTemplates.Columns["colFilePath"].Visible = false;
            dgvTemplates.Refresh();
        }

        private void btnEditTemplate_Click(object sender, System.EventArgs e)
        {
            if (SelectedMethod == "tpSelectedUsers")
            {
                EditTemplateUser();
            }
            else if (SelectedMethod == "tpSelectedPartners")
            {
                EditTemplatePartner();
            }
            else
            {
                EditTemplate();
            }
        }

        /// <summary>
        /// With IsNewTemplate true the designer opens on the embedded sample named by templateName;
        /// otherwise it opens the file of the template row selected in bsTemplates.
        /// </summary>
        private void EditTemplatePartner(bool IsNewTemplate = false, string templateName = "")
        {
            var printData = new PrintData();
            if (IsEditTemplate)
            {
                // Gives the designer up to five partners to preview with; fewer are taken when
                // fewer exist.
                printData.Partners = TeltaRexData.Partners.Take(5).ToList();
            }
            else
            {
                // A row is printed only if IsCheck parses as true, ForPrint parses to any value
                // other than 0 and ID parses to the ID of a known partner; a failed parse yields
                // false or 0, so such rows are skipped. Example: IsCheck "True", ForPrint "3", ID
                // "42" adds partner 42 once, since ForPrint is only tested against 0 here.
                foreach (DataRowView item in bsDictionary)
                {
                    bool.TryParse(item["IsCheck"].ToString(), out var isCheck);

                    if (!isCheck) continue;

                    int.TryParse(item["ForPrint"].ToString(), out var forPrint);

                    if (forPrint == 0) continue;

                    if (int.TryParse(item["ID"].ToString(), out var partnerId))
                    {
                        var partner = TeltaRexData.Partners.FirstOrDefault(u => u.ID == partnerId);

                        if (partner == null) continue;

                        // Contacts and properties are loaded only for partners picked from the
                        // list; the five-partner sample above is added without them.
                        PartnerContact.GetAll(partner);
                        PartnerProperty.GetAll(partner);

                        printData.Partners.Add(partner);
                    }
                }
            }

            if (IsNewTemplate)
            {
                // The embedded sample is looked up as LormeVan.LabelsTemplates.{templateName}.frx.
                // The name must match the resource exactly.
                var assem = Assembly.GetExecutingAssembly();
                EnvironmentSettings es = new EnvironmentSettings();

                // The handler is attached only while a new template is being designed and is
                // detached after the designer returns, so editing an existing file does not use
                // it.
                es.CustomSaveDialog += Es_CustomSaveDialog;

                using (var stream = assem.GetManifestResourceStream($"LormeVan.LabelsTemplates.{templateName}.frx"))
                {
                    using (var report = new Report())
                    {
                        report.Load(stream);
                        // The name "Partners_v2" is how the template refers to this data, so a
                        // template built against another name will not find it.
                        report.RegisterData(printData.Partners, "Partners_v2");

                        // Called after the data is registered and before Design, for both new and
                        // existing templates.
                        PrintData.PreparingFastReport(report);

                        report.Design();
                    }
                }

                // Rereads the folder so a template saved from the designer shows up in the grid.
                LoadTemplate();

                es.CustomSaveDialog -= Es_CustomSaveDialog;
            }
            else
            {
                using (var report = new Report())
                {
                    // Needs a current row in bsTemplates; the stored full path, not the shown
                    // name, is what gets loaded.
                    report.Load(((DataRowView)bsTemplates.Current).Row["FilePath"].ToString());
                    report.RegisterData(printData.Partners, "Partners_v2");
                    PrintData.PreparingFastReport(report);

                    report.Design();
                }
            }
        }

        /// <summary>
        /// Works like EditTemplatePartner but for users: same row rules, no extra data loaded per
        /// user, and the data is registered as "Users_v2".
        /// </summary>
        private void EditTemplateUser(bool IsNewTemplate = false, string templateName = "")
        {
            var printData = new PrintData();
            if (IsEditTemplate)
            {
                // Up to five users serve as preview data when IsEditTemplate is set.
                printData.Users = TeltaRexData.Users.Take(5).ToList();
            }
            else
            {
                foreach (DataRowView item in bsDictionary)
                {
                    bool.TryParse(item["IsCheck"].ToString(), out var isCheck);

                    if (!isCheck) continue;

                    int.TryParse(item["ForPrint"].ToString(), out var forPrint);

                    if (forPrint == 0) continue;

                    // A row whose ID does not parse, or matches no user, is skipped without error.
                    if (int.TryParse(item["ID"].ToString(), out var userId))
                    {
                        var user = TeltaRexData.Users.FirstOrDefault(u => u.ID == userId);

                        if (user == null) continue;

                        printData.Users.Add(user);
                    }
                }
            }

            if (IsNewTemplate)
            {
                var assem = Assembly.GetExecutingAssembly();
                EnvironmentSettings es = new EnvironmentSettings();

                // As in the partner path, the save handler is active only for the designer session
                // of a new template.
                es.CustomSaveDialog += Es_CustomSaveDialog;

                using (var stream = assem.GetManifestResourceStream($"LormeVan.LabelsTemplates.{templateName}.frx"))
                {
                    using (var report = new Report())
                    {
                        report.Load(stream);
                        report.RegisterData(printData.Users, "Users_v2");

                        PrintData.PreparingFastReport(report);

                        report.Design();
                    }
                }

                // Reloading the list here makes a newly saved user template selectable right away.
                LoadTemplate();

                es.CustomSaveDialog -= Es_CustomSaveDialog;
            }
            else
            {
                using (var report = new Report())
                {
                    // Opens the selected template file with the chosen users bound under
                    // "Users_v2".
                    report.Load(((DataRowView)bsTemplates.Current).Row["FilePath"].ToString());
                    report.RegisterData(printData.Users, "Users_v2");
                    PrintData.PreparingFastReport(report);
                    report.Design();
                }
            }
        }
    }
}
