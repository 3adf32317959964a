/*
 * A modal picker dialog with three modes, chosen by the constructor that is used: a work object
 * from a shared binding source, an operation type from a filtered copy of a table, or a database
 * name read from the server. The caller reads the public properties after DialogResult becomes OK.
 * Apply serves both the OK button and F9. Load preselects the current value before the user
 * changes anything.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.FormsInformation
{
    public partial class FSelectObject : Form
    {
        /// <summary>
        /// Read on Load to preselect a row, where 0 falls back to ID 1, and overwritten by Apply in
        /// object mode.
        /// </summary>
        public int ObjectID { get; set; }

        public string ObjectDisplayName { get; set; }

        public string ObjectDocPrefix { get; set; }

        public int ObjectPriceGroupID { get; set; }

        /// <summary>
        /// A value of 0 selects object mode. Any other value selects operation mode; that value is
        /// then preselected on Load and replaced by the chosen ID in Apply.
        /// </summary>
        public int OperType { get; set; }

        private string DatabaseName { get; set; }

        /// <summary>
        /// In object mode this field is replaced by the caller's binding source, so moving the
        /// combo selection also moves the caller's Current row.
        /// </summary>
        private BindingSource bsData = new BindingSource();

        public FSelectObject(BindingSource bsGlobalData, int OperType = 0) {
            this.OperType = OperType;

            InitializeComponent();

            // Lets the form see F9 and Esc in OnKeyDown even while the combo box has focus.
            KeyPreview = true;

            if(OperType == 0) {
                bsData = bsGlobalData;
                cbData.DataSource = bsData;
                cbData.DisplayMember = "DisplayName";
                cbData.ValueMember = "ID";
            } else {
                // Operation mode binds a copy of the table, so the ID > 0 filter and the selection
                // leave the caller's binding source untouched.
                bsData.DataSource = ((DataTable)bsGlobalData.DataSource).Copy();
                bsData.Filter = "ID > 0";
                cbData.DataSource = bsData;
                cbData.DisplayMember = "Name";
                cbData.ValueMember = "ID";
                this.Text = "Выберите тип операции";
                lblDescription.Text = "Выберите тип операции с которой будет создана новая операция на основе выбранной.";
                lblObject.Text = "Операция";
            }
        }

        public FSelectObject(string DatabaseName) {
            this.DatabaseName = DatabaseName;
            InitializeComponent();

            KeyPreview = true;

            this.Text = "Выберите базу данных";
            lblObject.Text = "База данных";
            lblDescription.Text = "После смены базы данных потребуется перезапуск программы";

            DataTable dt = Database.DatabaseManager.GetDatabases(CurrentSettings_v2.ConnectionString);

            // A null result leaves the list empty, and the form still opens.
            if (dt == null) return;
            foreach(DataRow dr in dt.Rows) cbData.Items.Add(dr["name"].ToString());
        }

        private void btnOK_Click(object sender, EventArgs e) {
            Apply();
        }

        private void Apply() {
            if (!string.IsNullOrWhiteSpace(DatabaseName)) {
                // F9 reaches Apply even while OK is disabled, so the same-name check is repeated
                // here. Picking the active database only logs a warning and keeps the dialog open.
                if(cbData.Text == DatabaseName) {
                    AppLogs.MessageLog("Активная база совпадает с выбранной", ELogStatus.Warning, true);
                } else {
                    AppSettings.AddUpdateAppSettings("DataBaseName", cbData.Text);
                    DialogResult = DialogResult.OK;
                }
            } else {
                if(OperType == 0) {
                    ObjectID = (int)cbData.SelectedValue;
                    // DocPrefix and PriceGroupID come from the binding source's Current row, which
                    // follows the combo selection. PriceGroupID is cast straight to int, so the
                    // column must hold a non-null int.
                    ObjectDocPrefix = ((DataRowView)bsData.Current).Row["DocPrefix"].ToString();
                    ObjectDisplayName = cbData.Text;
                    ObjectPriceGroupID = (int)((DataRowView)bsData.Current).Row["PriceGroupID"];

                    // The chosen object is saved as the default for later starts.
                    AppSettings.AddUpdateAppSettings("ObjectFrontDefault", ObjectID.ToString());
                } else {
                    OperType = (int)cbData.SelectedValue;
                }
                DialogResult = DialogResult.OK;
            }
        }

        private void FSelectObject_Load(object sender, EventArgs e) {
            if(!string.IsNullOrWhiteSpace(DatabaseName)) {
                // With a DropDownList combo, setting Text selects the item with that name. OK
                // stays off until a different database is committed.
                cbData.Text = DatabaseName;
                btnOK.Enabled = false;
            } else {
                if(OperType == 0)
                    cbData.SelectedValue = (ObjectID == 0 ? 1 : ObjectID);
                else
                    cbData.SelectedValue = OperType;
                cbData.Select();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            base.OnKeyDown(e);
            if(e.KeyCode == Keys.F9) {
                Apply();
            } else if(e.KeyCode == Keys.Escape) {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Only database mode reacts here. OK is enabled just when the committed name differs from
        /// the active one.
        /// </summary>
        private void cbData_SelectionChangeCommitted(object sender, EventArgs e) {
            if(!string.IsNullOrWhiteSpace(DatabaseName)) {
                if(cbData.GetItemText(cbData.SelectedItem) == DatabaseName) {
                    lblDescription.Text = "Активная база совпадает с выбранной";
                    btnOK.Enabled = false;
                } else {
                    lblDescription.Text = "После смены базы данных потребуется перезапуск программы";
                    btnOK.Enabled = true;
                }
            }
        }
    }
}
