/*
 * Shows a small selection dialog whose content depends on the EFormMethod passed to the
 * constructor. Most modes bind a drop-down list to operation types, payment types or tax system
 * types. The emChildView mode instead fills a checkbox tree with operation types. On OK or F9 the
 * choice is copied into public properties before DialogResult is set to OK. The caller can read
 * OperType and OperTypeName for a single pick, or CurrentSelect and OperTypeName for the tree.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    public partial class FSelectOperType : Form
    {
        public int OperType { get; set; }

        public string OperTypeName { get; set; }

        /// <summary>
        /// Comma-separated IDs of checked tree nodes, with no spaces, for example "2,5".
        /// </summary>
        public string CurrentSelect { get; set; } = string.Empty;
        EFormMethod eFormMethod { get; set; }

        BindingSource bsOperType = new BindingSource();

        public FSelectOperType(
            EFormMethod eFormMethod = EFormMethod.emView 
            )
        {
            this.eFormMethod = eFormMethod;

            InitializeComponent();

            // Lets the form's OnKeyDown see F9 and Escape before the focused control does.
            this.KeyPreview = true;

            switch (eFormMethod)
            {
                case EFormMethod.emView:
                bsOperType.DataSource = OperationsTypes.GetRecords;
                bsOperType.RemoveFilter();
                break;
                case EFormMethod.emChildView:
                this.Height = 400;
                DataTable dt = OperationsTypes.GetRecords;
                dt.DefaultView.RowFilter = string.Empty;
                FillTreeView(tvMain, dt);
                // Returns early, so the combo box is never bound in tree mode.
                return;
                case EFormMethod.emNew:
                    this.Text = "Выберите тип оплаты";
                    this.lblSelect.Text = "Тип оплаты";
                    bsOperType.DataSource = PaymentsTypes.GetTypes();
                    // Payment types are limited to the rows whose ID is 0, 1 or 3.
                    bsOperType.Filter = "ID IN (0,1,3)";
                break;
                case EFormMethod.emMarkSelect:
                    this.Text = "Выберите СНО";
                    this.lblSelect.Text = "СНО";
                    bsOperType.DataSource = Good_v2.TaxSystemTypes;
                    bsOperType.RemoveFilter();
                    break;

                case EFormMethod.emCash:
                    bsOperType.DataSource = OperationsTypes.GetRecords;
                    bsOperType.RemoveFilter();
                    bsOperType.Filter = $"ID NOT IN (4, 5,6,7,8, 101, 102, 103, 104)";
                    break;
            }
            // The combo box's SelectedValue is the row's "ID" column, and its text is the "Name"
            // column.
            cbOperType.DataSource = bsOperType;
            cbOperType.DisplayMember = "Name";
            cbOperType.ValueMember = "ID";
        }
        bool ChechedNode(string ID)
        {
            // Compares whole tokens exactly: with "1,3", ID "3" matches, but with "1, 3" the token
            // " 3" does not.
            string[] arr = CurrentSelect.Split(',');

            foreach (var item in arr)
            {
                if (item == ID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each node's Tag holds the row's ID, which CallRecursive later joins into CurrentSelect.
        /// </summary>
        void FillTreeView(TreeView treeView, DataTable dt)
        {
            treeView.Nodes.Clear();
            foreach (DataRow row in dt.Rows)
            {
                TreeNode tn = new TreeNode(row["Name"].ToString());
                tn.Tag = row["ID"];
                tn.Checked = ChechedNode(row["ID"].ToString());
                treeView.Nodes.Add(tn);
            }
        }

        /// <summary>
        /// Walks only the top-level nodes. If none is checked, CurrentSelect stays empty and
        /// OperTypeName keeps its earlier value.
        /// </summary>
        private void CallRecursive(TreeView treeView)
        {
            CurrentSelect = string.Empty;
            TreeNodeCollection nodes = treeView.Nodes;
            foreach (TreeNode n in nodes)
            {
                if (!n.Checked)
                    continue;

                if (string.IsNullOrWhiteSpace(CurrentSelect))
                {
                    CurrentSelect = n.Tag.ToString();
                    OperTypeName = n.Text;
                }
                else 
                {
                    // With Tags 2 and 5 checked, the result is "2,5" and names joined as "A; B".
                    CurrentSelect = $"{CurrentSelect},{n.Tag}";
                    OperTypeName = $"{OperTypeName}; {n.Text}";
                }
            }            
        }

        private void btnOK_Click(object sender, EventArgs e)
        {    
            Apply();
        }

        private void Apply()
        {
            if (eFormMethod == EFormMethod.emChildView)
            {
                CallRecursive(tvMain);
            }
            else
            {
                OperType = (int)cbOperType.SelectedValue;
                OperTypeName = cbOperType.Text;
            }
            // Setting DialogResult closes the form when it was opened with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void FSelectObject_Load(object sender, EventArgs e)
        {
            switch (eFormMethod)
            {
                case EFormMethod.emView:
                case EFormMethod.emCash:
                    // A zero OperType means no preset, so ID 2 is selected. Any other value, such
                    // as 5, is selected as given.
                    cbOperType.SelectedValue = OperType == 0 ? 2 : OperType;
                    break;
                case EFormMethod.emNew:
                case EFormMethod.emMarkSelect:
                    cbOperType.SelectedValue = OperType == 0 ? 1 : OperType;
                    break;
                case EFormMethod.emChildView:
                    cbOperType.Visible = false;
                    lblSelect.Visible = false;
                    tvMain.Visible = true;

                    // Skips cbOperType.Select(), because the combo box is hidden in this mode.
                    return;
            }

            cbOperType.Select();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.F9)
                Apply();
            else if (e.KeyCode == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
        }
    }
}
