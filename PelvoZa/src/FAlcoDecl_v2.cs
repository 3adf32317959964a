/*
 * Drives a multi-step form in which menu buttons and tab pages share numeric Tags.
 * SelectTabAndButton shows the tab for one step and enables only the buttons of that step and the
 * earlier ones. The constructor loads organizations and partners and reads the organization ID and
 * the period settings from configuration. It then calls SelectOrganization, which copies the
 * shared organization object into the text boxes and locks or unlocks them according to
 * CheckDataOrganization. EditOrganization uses the caption of tsbEdit as its state, switching
 * between an editable mode and a save that validates, writes the fields back and calls Update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.UI;
using LormeVan.UI.Components;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using System.Xml.Serialization;
using FastColoredTextBoxNS;

namespace PelvoZa
{
    public partial class FAlcoDecl_v2 : Form
    {
        private bool isRemoveFilter = true;
        GetErrorsText getError = new GetErrorsText();
        private List<ErrorsValidate> listErrValidate = new List<ErrorsValidate>();
        /// <summary>
        /// Error list shown in dgvErrors; the grid is bound to it in the constructor.
        /// </summary>
        private BindingSource BsErr = new BindingSource();
        /// <summary>
        /// Shared state for the whole form: SelectOrganization fills it, EditOrganization writes
        /// the edited fields back into it, and the objects grid is bound to its Objects list.
        /// </summary>
        public OrganizationAlco organization = new OrganizationAlco();
        /// <summary>
        /// Feeds dgvObjects over organization.Objects; its CurrentChanged event copies the current
        /// object's address into the object detail fields.
        /// </summary>
        private BindingSource bsObjects = new BindingSource();
        private TeltaRexBindingList<OperationPurchase> OperationPurchaseListTemp = new TeltaRexBindingList<OperationPurchase>();
        private TeltaRexBindingList<OperationProducer> OperationProducerListTemp = new TeltaRexBindingList<OperationProducer>();
        private BindingSource bsOper = new BindingSource();
        private LoadFileDeclaration getFileDeclaration = new LoadFileDeclaration();
        private LoadSverka getSverka = new LoadSverka();

        public int indexObject;
        public int indexSupplier;
        public int indexProducer;
        public int indexCodeAP;
        public int indexObjectProdOp;
        public int indexProducerProdOp;
        public int indexCodeAPProdOp;

        private IContainer components;
        private TableLayoutPanel tlpMain;
        private KryptonButton krpOperations;
        private KryptonButton krbPartners;
        private KryptonButton krbSettings;
        private KryptonButton krbObjects;
        private TabControl tcMain;
        private TabPage tpOrganization;
        private TableLayoutPanel tlpOrgInfo;
        internal TextBox tbIndexOrg;
        internal Label label2;
        internal Label label6;
        internal Label label7;
        internal TextBox tbApOrg;
        internal TextBox tbLiteraOrg;
        internal Label label8;
        internal Label label9;
        internal TextBox tbStreetOrg;
        internal TextBox tbKorpusOrg;
        internal TextBox tbNasPunktOrg;
        internal Label label10;
        internal TextBox tbHomeOrg;
        internal Label label11;
        internal TextBox tbYorkOrg;
        internal Label label12;
        internal TextBox tbRaionOrg;
        internal Label label13;
        internal ComboBox cbRegionOrg;
        internal Label label14;
        private Label label4;
        private Label label3;
        internal TextBox tbPhone;
        internal Label lblPhone;
        internal TextBox tbEmail;
        internal Label lblEmail;
        internal TextBox tbKPP;
        internal Label lblKPP;
        internal TextBox tbINN;
        internal Label lblINN;
        internal TextBox tbAccountant;
        internal TextBox tbDirector;
        internal Label lblAccountant;
        internal Label lblDirector;
        private TabPage tpObjects;
        private TableLayoutPanel tlpObjects;
        private TeltaRexDataGridView dgvObjects;
        private TabPage tpSettings;
        internal Label lblYear;
        internal Label label5;
        internal Label Label1;
        internal CheckBox chbKorrekt;
        internal TextBox tbCorrectionNumber;
        internal ComboBox cbYear;
        internal ComboBox CbDeclarationType;
        internal ComboBox cbKvartal;
        internal Label lblPeriod;
        private TabPage tpPartners;
        private TableLayoutPanel tlpPartners;
        private TeltaRexDataGridView dgvProducers;
        private TeltaRexDataGridView dgvSuppliers;
        private Label lblSuppliers;
        private TabPage tpEditDekl;
        private SplitContainer splcRedact;
        private TableLayoutPanel tlpOperations;
        private Label lblOperationsText;
        private TeltaRexDataGridView dgvOperations;
        private DataGridViewTextBoxColumn ObIDOper;
        private DataGridViewTextBoxColumn ObFSRSRID;
        private DataGridViewTextBoxColumn PID;
        private DataGridViewTextBoxColumn Producer;
        private DataGridViewTextBoxColumn INN;
        private DataGridViewTextBoxColumn KPP;
        private DataGridViewTextBoxColumn CodeAPOper;
        private DataGridViewTextBoxColumn PrevDALEGAIS;
        private DataGridViewTextBoxColumn PrevDALDekl;
        private DataGridViewTextBoxColumn PrevDAL;
        private DataGridViewTextBoxColumn op1DAL;
        private DataGridViewTextBoxColumn op2DAL;
        private DataGridViewTextBoxColumn op3DAL;
        private DataGridViewTextBoxColumn op4DAL;
        private DataGridViewTextBoxColumn op34DAL;
        private DataGridViewTextBoxColumn op39DAL;
        private DataGridViewTextBoxColumn op7DAL;
        private DataGridViewTextBoxColumn op8DAL;
        private DataGridViewTextBoxColumn PostDAL;
        private DataGridViewTextBoxColumn PostDALEGAIS;
        private DataGridViewTextBoxColumn Object;
        private TableLayoutPanel tlpPurchase;
        private TeltaRexDataGridView dgvPurchase;
        private Label lblPurchaseText;
        private TabPage tpValidateXML;
        private TableLayoutPanel tlpValidate;
        private FastColoredTextBox fctbXML;
        private Label lblErrFSRAR;
        private Label lblErrCurrent;
        private TeltaRexDataGridView dgvErrors;
        private DataGridViewTextBoxColumn ErrNumber;
        private DataGridViewTextBoxColumn RowNumber;
        private DataGridViewTextBoxColumn ErrorText;
        private TextBox tbErrorText;
        private KryptonLabel klbLicense;
        private KryptonButton krbOrganization;
        internal TextBox tbObjFsrarID;
        internal Label lblObjFsrarID;
        internal Label lblObjKPP;
        internal TextBox tbObjKPP;
        internal Label lblObjLitera;
        internal Label lblObjKvartira;
        internal Label lblObjKorpus;
        internal TextBox tbObjKvartira;
        internal TextBox tbObjLitera;
        internal Label lblObjDom;
        internal Label lblObjUlitca;
        internal TextBox tbObjUlitca;
        internal TextBox tbObjKorpus;
        internal TextBox tbObjNasPunkt;
        internal Label lblObjNasPunkt;
        internal TextBox tbObjDom;
        internal Label lblObjGorod;
        internal TextBox tbObjGorod;
        internal Label lblObjRaion;
        internal TextBox tbObjRaion;
        internal Label lblObjRegion;
        internal ComboBox cbObjRegion;
        internal Label lblObjIndex;
        internal TextBox tbObjIndex;
        private Button btnNext;
        private ToolStrip tsMain;
        private ToolStripButton tsbSelectOrganization;
        private ToolStripSeparator tsSeparator1;
        private ToolStripButton tsbAdd;
        private ToolStripButton tsbEdit;
        private ToolStripButton tsbRemove;
        private ToolStripSeparator toolStripSeparator1;
        private Button btnSaveObject;
        private DataGridViewTextBoxColumn DisplayName;
        private DataGridViewTextBoxColumn ProducerID;
        private DataGridViewTextBoxColumn Partner;
        private DataGridViewTextBoxColumn ProducerINN;
        private DataGridViewTextBoxColumn ProducerKPP;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn PartnerName;
        private DataGridViewTextBoxColumn IdentityNumber;
        private DataGridViewTextBoxColumn TaxNumber;
        private ContextMenuStrip cmsMenu;
        private ToolStripMenuItem tsmiFilterProducer;
        private ToolStripMenuItem tsmiFilterObject;
        private ToolStripMenuItem tsmiFilterCodeAP;
        private ToolStripMenuItem tsmiRemoveFilter;
        private ToolStripMenuItem tsmiLoadPrevQuantity;
        private ToolStripMenuItem tsmiRecolor;
        private ToolStripMenuItem tsmiNullQuantityPrev;
        private ToolStripMenuItem tsmiNullQuantityPost;
        private ToolStripMenuItem tsmiIsPrevQuantity;
        private ToolStripMenuItem tsmiLoadSverka;
        private DataGridViewTextBoxColumn ObID;
        private DataGridViewTextBoxColumn OperType;
        private DataGridViewTextBoxColumn ProdID;
        private DataGridViewTextBoxColumn ProdName;
        private DataGridViewTextBoxColumn ProdINN;
        private DataGridViewTextBoxColumn ProdKPP;
        private DataGridViewTextBoxColumn CodeAP;
        private DataGridViewTextBoxColumn PurchID;
        private DataGridViewTextBoxColumn PurchName;
        private DataGridViewTextBoxColumn PurchINN;
        private DataGridViewTextBoxColumn PurchKPP;
        private DataGridViewTextBoxColumn Quantity;
        private DataGridViewTextBoxColumn QuantitySverka;
        private DataGridViewTextBoxColumn PurcDate;
        private DataGridViewTextBoxColumn PurchNumb;
        private DataGridViewTextBoxColumn DocNumber;
        private DataGridViewTextBoxColumn ObDisplayName;
        private DataGridViewTextBoxColumn purchLicID;
        private DataGridViewTextBoxColumn OperTypeText;
        private ToolStripMenuItem tsmiLoadDeclOtherObject;
        private ToolStripMenuItem tsmiNullMinusQuantityPrev;
        private ToolStripMenuItem tsmiNullMinusQuantityPost;
        private ToolStripMenuItem tsmiSendUtm;
        private ToolStripMenuItem tsmiOpenUtm;
        private TableLayoutPanel tlpOrg;
        private TableLayoutPanel tlpOrgAddress;
        private FlowLayoutPanel flpMenu;
        private Panel pBottom;
        private TableLayoutPanel tlpObjectInfo;
        private TableLayoutPanel tlpSettings;
        private Panel panel1;
        internal CheckBox chbFirstDecl;
        internal CheckBox chbNullDecl;
        private KryptonButton krbCheck;
        private Label lblInfoMsg;
        private Button btnHandMade;
        private Label lblProducers;
        private Button btnPlusOpProducer;
        private Button btnPlusOpSupplier;
        private ToolStripDropDownButton tsddbOptions;
        private ToolStripMenuItem tsmiAddSupplier;
        private ToolStripMenuItem tsmiAddProducer;
        private ToolStripMenuItem tsmiAddInFile;
        private ToolStripSeparator toolStripMenuItem1;
        internal CheckBox chbEditPeriod;
        private DateTimePicker dtpStartDate;
        private DateTimePicker dtpEndDate;
        private GroupBox gbDateExport;
        private Label lblDateExportInfo;

        public FAlcoDecl_v2()
        {
            InitializeComponent();
            // Tag 1 opens the first step, so only menu buttons tagged 1 or lower start enabled.
            SelectTabAndButton(1);

            dgvErrors.DataSource = BsErr;

            //инициализация Организаций и Контрагентов
            Organization_v3.GetOrganizations();
            LormeVan.BusinesLogic.Partner_v3.GetAll();
            // The code treats "NotConf" as meaning no stored value, and then falls back to
            // organization ID 1.
            var OrganizationID = Configuration_v2.Get("AlkoDeklOrganization", 0);
            if (OrganizationID == "NotConf")
            {
                OrganizationID = "1";
            }

            //Регионы
            DataTable tb = Regions.TableRegion();
            // Both region combo boxes use Name as display text and ID as value, so address parts
            // store region IDs.
            cbRegionOrg.DataSource = tb;
            cbRegionOrg.DisplayMember = "Name";
            cbRegionOrg.ValueMember = "ID";

            // A copy is needed because two combo boxes bound to the same DataTable share one
            // currency manager through the form's BindingContext, and picking a region in one
            // would move the other.
            cbObjRegion.DataSource = tb.Copy();
            cbObjRegion.DisplayMember = "Name";
            cbObjRegion.ValueMember = "ID";

            //Настройки
            int curYear = DateTime.Now.Year;
            // Offers five years centred on the current one, from two years back to two years
            // ahead; the stored settings year is selected from these strings.
            cbYear.Items.Add((curYear - 2).ToString());
            cbYear.Items.Add((curYear - 1).ToString());
            cbYear.Items.Add(curYear.ToString());
            cbYear.Items.Add((curYear + 1).ToString());
            cbYear.Items.Add((curYear + 2).ToString());

            // Runs before the objects grid is bound, so the binding below reads
            // organization.Objects as this call leaves it.
            SelectOrganization(Convert.ToInt32(OrganizationID));

            //Объекты
            dgvObjects.AutoGenerateColumns = false;
            // Subscribed before DataSource is assigned so that the move of the current item caused
            // by the assignment already fills the object detail fields.
            bsObjects.CurrentChanged += BsObject_CurrentChanged;
            bsObjects.DataSource = organization.Objects;
            dgvObjects.DataSource = bsObjects;

            string strSettings = Configuration_v2.Get("AlkoDeklSettings", 0);
            // Settings are kept as "type^quarter^year"; the default "0^1^<current year>" means
            // type index 0, first quarter, current year.
            organization.strSettings = strSettings == "NotConf"
                ? string.Format("0^1^{0}", DateTime.Now.Year)
                : strSettings;

            int indexType = Convert.ToInt32(organization.strSettings.Split('^')[0]);
            CbDeclarationType.SelectedIndex = indexType;
            // The quarter is stored one-based, while the combo box index is zero-based: a stored
            // "3" selects index 2.
            cbKvartal.SelectedIndex = Convert.ToInt32(organization.strSettings.Split('^')[1]) - 1;
            cbYear.SelectedItem = organization.strSettings.Split('^')[2];
            GetSettingsText(organization.strSettings, out string setTxt);
            krbSettings.Values.ExtraText = setTxt;
        }

        /// <summary>
        /// Builds the caption shown on krbSettings, for example "07 (1 квартал &lt;year&gt;)" for
        /// settings "0^1^&lt;year&gt;". The length check uses the settings argument, but the parts
        /// are read from organization.strSettings; the constructor passes that same string. With
        /// fewer than three parts, setTxt stays empty.
        /// </summary>
        private void GetSettingsText(string settings, out string setTxt)
        {
            setTxt = string.Empty;
            if (settings.Split('^').Length < 3) return;
            int index = Convert.ToInt32(organization.strSettings.Split('^')[0]);
            string settType = index == 0 ? "Тип: 07" : "Тип: 08";
            // The switch overrides the value set just above: index 0 gives "07" and 1 gives "08".
            // Any other index is prefixed with a zero, so 2 gives "02".
            switch (index)
            {
                case 0: settType = "07"; break;
                case 1: settType = "08"; break;
                default: settType = string.Format("0{0}", index); break;
            }
            string settKvartal = string.Format("{0} квартал", Convert.ToInt32(organization.strSettings.Split('^')[1]));
            string settYear = organization.strSettings.Split('^')[2];
            setTxt = settType + " (" + settKvartal + " " + settYear + ")";
        }

        /// <summary>
        /// Looks the ID up in the loaded TeltaRexData.Organizations. An unknown ID returns at once,
        /// leaving the organization object and every field unchanged.
        /// </summary>
        private void SelectOrganization(int OrgID)
        {
            //Выбор организации по ID
            Organization_v3 selOrg = new Organization_v3();
            selOrg = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == OrgID);
            if (selOrg == null) return;

            // The selected organization is loaded into the shared organization instance rather
            // than replacing it, so existing references to organization stay valid.
            organization.GetOrg(selOrg);
            tbINN.Text = organization.IdentityNumber;
            tbKPP.Text = organization.TaxNumber;
            tbEmail.Text = organization.Email;
            tbPhone.Text = organization.Phone;
            btnNext.Enabled = true;
            tbAccountant.Text = organization.Accountant;
            tbDirector.Text = organization.Director;

            // AddressSplit must hold ten '^'-separated parts in the order region, index, raion,
            // york, nas punkt, street, home, korpus, ap, litera. EditOrganization writes them in
            // this same order.
            string[] arrAddr = organization.AddressSplit.Split('^');
            // A blank region part selects value 0 instead of an empty string.
            cbRegionOrg.SelectedValue = string.IsNullOrWhiteSpace(arrAddr[0]) ? (object)0 : arrAddr[0];
            tbIndexOrg.Text = arrAddr[1];
            tbRaionOrg.Text = arrAddr[2];
            tbYorkOrg.Text = arrAddr[3];
            tbNasPunktOrg.Text = arrAddr[4];
            tbStreetOrg.Text = arrAddr[5];
            tbHomeOrg.Text = arrAddr[6];
            tbKorpusOrg.Text = arrAddr[7];
            tbApOrg.Text = arrAddr[8];
            tbLiteraOrg.Text = arrAddr[9];

            // The text "Пусто" is handled the same as a blank series: both show that no license
            // has been entered.
            klbLicense.Values.ExtraText = organization.Series == "Пусто"
                || string.IsNullOrWhiteSpace(organization.Series) ? "Нет введенных лицензий" : "Введены данные о лицензии";

            krbOrganization.Values.ExtraText = organization.DisplayName;

            // Complete data opens the form in read-only mode, with Next enabled and an edit
            // caption. Incomplete data leaves the fields open and sets the button to the save
            // caption, so the user must fix them first.
            bool b = CheckDataOrganization();
            btnNext.Enabled = b;
            tsbEdit.Text = b ? "Редактировать" : "Сохранить";
            tlpOrgInfo.Enabled = !b;
            tlpOrgAddress.Enabled = !b;
        }

        /// <summary>
        /// The caption of tsbEdit acts as the mode flag. "Редактировать" means the fields are
        /// locked, and clicking unlocks them. Any other caption means a save is requested.
        /// </summary>
        private void EditOrganization()
        {
            if (tsbEdit.Text == "Редактировать")
            {
                tsbEdit.Text = "Сохранить";
                btnNext.Enabled = false;
                tlpOrgInfo.Enabled = true;
                tlpOrgAddress.Enabled = true;
            }
            else
            {
                // A failed check keeps the form in edit mode with the fields unlocked;
                // CheckDataOrganization has already coloured the wrong fields.
                bool b = CheckDataOrganization();
                if (!b)
                {
                    MessageBox.Show("Проверьте правильность заполнения полей и повторите попытку сохранения.",
                        "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                organization.BeginEdit();
                // After a successful check these expressions always take their locked values,
                // because b is true here. The UI is locked before Update runs, whatever Update
                // returns.
                btnNext.Enabled = b;
                tsbEdit.Text = b ? "Редактировать" : "Сохранить";
                tlpOrgInfo.Enabled = !b;
                tlpOrgAddress.Enabled = !b;

                // Built in the same ten-part order that SelectOrganization splits. Passing the
                // check guarantees a selected region, so SelectedValue is non-null here.
                string[] arrAddr = new string[]
                {
                    cbRegionOrg.SelectedValue.ToString(),
                    tbIndexOrg.Text,
                    tbRaionOrg.Text,
                    tbYorkOrg.Text,
                    tbNasPunktOrg.Text,
                    tbStreetOrg.Text,
                    tbHomeOrg.Text,
                    tbKorpusOrg.Text,
                    tbApOrg.Text,
                    tbLiteraOrg.Text
                };
                organization.AddressSplit = string.Join("^", arrAddr);
                organization.Accountant = tbAccountant.Text;
                organization.Director = tbDirector.Text;
                // Accountant, Director and the address are assigned before InsUpdOrgData runs. The
                // tax numbers, email and phone are assigned only after it, just before Update.
                organization.InsUpdOrgData();
                organization.IdentityNumber = tbINN.Text;
                organization.TaxNumber = tbKPP.Text;
                organization.Email = tbEmail.Text;
                organization.Phone = tbPhone.Text;
                // When Update returns true, the pending edit is cancelled and the method returns;
                // otherwise EndEdit is called.
                if (organization.Update())
                {
                    organization.CancelEdit();
                    return;
                }
                organization.EndEdit();
            }
        }

        /// <summary>
        /// Works in two passes. It first colours every checked box salmon or white, then returns
        /// false at the first failed rule, so all wrong fields are coloured even though only the
        /// first failure decides the result.
        /// </summary>
        public bool CheckDataOrganization()
        {
            bool b = true;
            tbAccountant.BackColor = string.IsNullOrWhiteSpace(tbAccountant.Text) ? Color.Salmon : Color.White;
            tbDirector.BackColor = string.IsNullOrWhiteSpace(tbDirector.Text) ? Color.Salmon : Color.White;
            if (!string.IsNullOrWhiteSpace(tbAccountant.Text))
            {
                // A name needs at least two space-separated parts: a single word fails. Because
                // Split(' ') counts empty parts, a word followed by a space also passes.
                tbAccountant.BackColor = tbAccountant.Text.Split(' ').Length < 2 ? Color.Salmon : Color.White;
            }
            if (!string.IsNullOrWhiteSpace(tbDirector.Text))
            {
                tbDirector.BackColor = tbDirector.Text.Split(' ').Length < 2 ? Color.Salmon : Color.White;
            }
            tbEmail.BackColor = string.IsNullOrWhiteSpace(tbEmail.Text) ? Color.Salmon : Color.White;
            tbPhone.BackColor = string.IsNullOrWhiteSpace(tbPhone.Text) ? Color.Salmon : Color.White;
            // The tax number must have exactly 10 or 12 characters. Because && binds tighter than
            // ||, a blank value or any other length is marked.
            tbINN.BackColor = string.IsNullOrWhiteSpace(tbINN.Text)
                                    || tbINN.Text.Length != 10 && tbINN.Text.Length != 12 ? Color.Salmon : Color.White;
            if (!string.IsNullOrWhiteSpace(tbINN.Text) && !string.IsNullOrWhiteSpace(tbKPP.Text))
            {
                // The KPP box is recoloured only when both boxes are filled. A 10-character INN
                // needs a KPP of at least 9 characters; a 12-character INN puts no rule on KPP.
                tbKPP.BackColor = tbINN.Text.Length == 10 && tbKPP.Text.Length < 9 ? Color.Salmon : Color.White;
            }
            if (string.IsNullOrWhiteSpace(tbAccountant.Text)) return false;
            if (string.IsNullOrWhiteSpace(tbDirector.Text)) return false;
            if (tbAccountant.Text.Split(' ').Length < 2) return false;
            if (tbDirector.Text.Split(' ').Length < 2) return false;
            if (string.IsNullOrWhiteSpace(tbEmail.Text)) return false;
            if (string.IsNullOrWhiteSpace(tbPhone.Text)) return false;
            if (string.IsNullOrWhiteSpace(tbINN.Text)
                                    || tbINN.Text.Length != 10 && tbINN.Text.Length != 12) return false;

            if (tbINN.Text.Length == 10 && tbKPP.Text.Length < 9) return false;
            // A region must be chosen, which EditOrganization relies on when it reads
            // SelectedValue.
            if (cbRegionOrg.SelectedIndex == -1) return false;
            // Every failing rule has already returned false, so reaching this line means all rules
            // passed and b is still true.
            return b;
        }
     
        /// <summary>
        /// Mirrors SelectOrganization for the current object, using the same ten-part address order
        /// plus its unique code and KPP. An empty objects list gives a null Current, and the fields
        /// keep their old text.
        /// </summary>
        private void BsObject_CurrentChanged(object sender, EventArgs e)
        {
            ObjectAlco currObject = (ObjectAlco)bsObjects.Current;
            if (currObject == null) return;

            string[] adr = currObject.AddressSplit.Split('^');
            cbObjRegion.SelectedValue = adr[0];
            tbObjIndex.Text = adr[1];
            tbObjRaion.Text = adr[2];
            tbObjGorod.Text = adr[3];
            tbObjNasPunkt.Text = adr[4];
            tbObjUlitca.Text = adr[5];
            tbObjDom.Text = adr[6];
            tbObjKorpus.Text = adr[7];
            tbObjKvartira.Text = adr[8];
            tbObjLitera.Text = adr[9];
            tbObjFsrarID.Text = currObject.UniqueCode;
            tbObjKPP.Text = currObject.TaxNumber;
        }

        /// <summary>
        /// Both tabs and menu buttons are matched by Tag through Convert.ToInt32, which turns a
        /// null Tag into 0. An untagged menu button is therefore always enabled.
        /// </summary>
        private void SelectTabAndButton(int tagTab)
        {
            // Hidden before the tag lookup, so the options dropdown stays hidden even when no tab
            // has the requested tag and the method returns early.
            tsddbOptions.Visible = false;
            // Выбор закладки по tag
            IEnumerable<TabPage> etp = tcMain.TabPages.Cast<TabPage>().Where(tb => Convert.ToInt32(tb.Tag) == tagTab);
            if (etp.Count() == 0) return;
            tcMain.SelectedTab = etp.First();

            // Выбор кнопок меню
            IEnumerable<Control> e = flpMenu.Controls.Cast<Control>().Where(btn => btn is KryptonButton);
            btnHadeMadeVisible();
            // Step 4 shows the toolbar with only the options dropdown when organization.isHandMade
            // is set. Otherwise it hides the toolbar and stretches tcMain over the first two rows
            // of tlpMain.
            if (tagTab == 4 && organization.isHandMade)
            {
                tsddbOptions.Visible = true;
                tsbAdd.Visible = false;
                tsbEdit.Visible = false;
                tsbRemove.Visible = false;
                tsbSelectOrganization.Visible = false;
                tsMain.Visible = true;
            }
            else if (tagTab == 4 && !organization.isHandMade)
            {
                tsMain.Visible = false;
                tlpMain.SetRow(tcMain, 0);
                tlpMain.SetRowSpan(tcMain, 2);
                tsddbOptions.Visible = false;
                tsbAdd.Visible = false;
                tsbEdit.Visible = false;
                tsbRemove.Visible = false;
                tsbSelectOrganization.Visible = false;
            }

            foreach (Control c in e)
            {
                // Buttons of the current step and earlier steps stay enabled, so the user can go
                // back but not jump ahead. On step 2, buttons tagged 0 to 2 are enabled and 3 and
                // above are not. Only the current step's button gets the green background and the
                // dark image effect.
                c.Enabled = Convert.ToInt32(c.Tag) <= tagTab;
                Color col = Convert.ToInt32(c.Tag) == tagTab ? System.Drawing.Color.LimeGreen : System.Drawing.Color.DarkGray;
                PaletteImageEffect pe = Convert.ToInt32(c.Tag) == tagTab ?
                                                            PaletteImageEffect.Dark : PaletteImageEffect.Light;
                ChangeColor((KryptonButton)c, col, pe);
            }
        }

        /// <summary>
        /// Both gradient colours are set to the same value for a flat fill. OverrideDefault is set
        /// too, so the colour also holds when the button is drawn in its default state.
        /// </summary>
        private void ChangeColor(KryptonButton btn, Color color, PaletteImageEffect effect)
        {
            btn.StateCommon.Back.Color2 = color;
            btn.StateCommon.Back.Color1 = color;
            btn.OverrideDefault.Back.Color1 = color;
            btn.OverrideDefault.Back.Color2 = color;
            btn.StateCommon.Content.Image.Effect = effect;
        }

        /// <summary>
        /// Shared click handler for the menu buttons, which must carry a numeric Tag matching a
        /// tab's Tag. It also hides any info message left from the previous step.
        /// </summary>
        private void krb_Click(object sender, EventArgs e)
        {
            lblInfoMsg.Visible = false;
            int tag = Convert.ToInt32(((KryptonButton)sender).Tag);
            SelectTabAndButton(tag);
        }
    }
}
