/*
 * Dialog for picking one object, or every object via ID 0, and a number of decimal places from 0
 * to 5. The caller passes the current values to the constructor, the Load handler preselects them,
 * and the save button writes the choices back to the public fields and returns OK. The close
 * button returns Cancel and leaves the fields untouched.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.UI.Components;

namespace LormeVan {
    public partial class fStartScreenOptions : ThemeForm {
        public int ObjectID;
        public int NumberOfDecimal;

        public fStartScreenOptions(int ObjectID = 0, int NumberOfDecimal = 2) {
            this.ObjectID = ObjectID;
            this.NumberOfDecimal = NumberOfDecimal;

            InitializeComponent();

            var Objects = TeltaRexData.Objects.ToList();
            // The "all" entry is appended after the real objects, and its ID of 0 matches the
            // constructor default.
            Objects.Add(new Object_v3 {ID = 0, DisplayName = "Все"});

            cbObjects.ValueMember   = "ID";
            cbObjects.DisplayMember = "DisplayName";
            cbObjects.DataSource    = Objects;

            // Each row pairs a decimal count with a sample format, so choosing "0.000" yields 3.
            var Dec = new DataTable();
            Dec.Columns.Add("ID", typeof(Int32));
            Dec.Columns.Add("Name");
            Dec.Rows.Add(0, "0");
            Dec.Rows.Add(1, "0.0");
            Dec.Rows.Add(2, "0.00");
            Dec.Rows.Add(3, "0.000");
            Dec.Rows.Add(4, "0.0000");
            Dec.Rows.Add(5, "0.00000");

            cbNumberOfDecimal.DataSource = Dec;
            cbNumberOfDecimal.ValueMember   = "ID";
            cbNumberOfDecimal.DisplayMember = "Name";

        }

        private void fStartScreenOptions_Load(object sender, EventArgs e) {
            cbNumberOfDecimal.SelectedValue = NumberOfDecimal;
            cbObjects.SelectedValue         = ObjectID;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // SelectedValue comes back as object, so it is converted to int before being stored.
            NumberOfDecimal = Convert.ToInt32(cbNumberOfDecimal.SelectedValue);
            ObjectID        = Convert.ToInt32(cbObjects.SelectedValue);
            DialogResult    = DialogResult.OK;
            
        }
    }
}
