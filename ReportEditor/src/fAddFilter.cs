/*
 * Lets the user edit a TemplateFilters object that the caller passes in, changing it in place.
 * Load copies the filter's fields into the controls and fills the type list. Changing the type
 * shows only the fields that type uses. Save copies the controls back and sets DialogResult OK;
 * Cancel sets DialogResult Cancel and writes nothing back. The ComboFilter grid and its Add and
 * Edit dialogs change filter.ComboFilter directly through the shared binding source, so those
 * changes stay even after Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace ReportEditor
{
    public partial class fAddFilter : Form
    {
        TemplateFilters filter;

        public fAddFilter(TemplateFilters filter)
        {
            this.filter = filter;
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SelectedValue holds the enum's int value because ValueMember is "Value" on the
            // key-value pairs built in Load.
            filter.Type = Convert.ToInt32(cbFilterType.SelectedValue);
            filter.Name = tbNameFilter.Text;
            filter.Caption = tbCaptionFilter.Text;
            filter.ValueQuery = tbComboQuery.Text;
            filter.GroupBy = tbGroupBy.Text;
            filter.Select = tbSelect.Text;
            filter.Value = tbWhere.Text;
            filter.Query = tbComboQuery.Text;
            filter.IsRequiredField = chbIsRequired.Checked;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// All optional controls are hidden first, and then only the chosen type's controls are
        /// shown again, so nothing stays visible from the previous type.
        /// </summary>
        private void cbFilterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = Convert.ToInt32(cbFilterType.SelectedIndex);
            dgvFilter.Visible = false;
            flowLayoutPanel1.Visible = false;
            lblFilterSelect.Visible = false;
            tbSelect.Visible = false;
            lblFilterGroup.Visible = false;
            tbGroupBy.Visible = false;
            tbComboQuery.Visible = false;
            lblFilterComboQuery.Visible = false;

            // The list position is compared with enum values. This works only while the enum
            // values run 0, 1, 2 and so on, because the list is built in Enum.GetValues order.
            switch (selectedIndex)
            {
                case (int)EFilterType.Date:
                case (int)EFilterType.DateTime:
                case (int)EFilterType.Number:
                case (int)EFilterType.Money:
                case (int)EFilterType.Weight:
                case (int)EFilterType.Boolean:
                case (int)EFilterType.TextBox:
                case (int)EFilterType.MonthRange:
                case (int)EFilterType.DateRange:
                    break;
                case (int)EFilterType.ListBox:
                    dgvFilter.Visible = true;
                    flowLayoutPanel1.Visible = true;
                    break;
                case (int)EFilterType.ComboBox:
                    tbComboQuery.Visible = true;
                    lblFilterComboQuery.Visible = true;
                    break;
                default:
                    lblFilterSelect.Visible = true;
                    tbSelect.Visible = true;
                    lblFilterGroup.Visible = true;
                    tbGroupBy.Visible = true;
                    tbComboQuery.Visible = false;
                    lblFilterComboQuery.Visible = false;
                    break;
            }
            // Rows 5, 6 and 7 hold the SELECT, GROUP BY and combo-query fields. Each row gets
            // height 0 when its label is hidden and 26 when it is shown.
            tlpFilter.RowStyles[5].Height = lblFilterSelect.Visible ? 26 : 0;
            tlpFilter.RowStyles[6].Height = lblFilterGroup.Visible ? 26 : 0;
            tlpFilter.RowStyles[7].Height = lblFilterComboQuery.Visible ? 26 : 0;
        }

        private void fAddFilter_Load(object sender, EventArgs e)
        {
            var filterTypes = new Dictionary<string, int>();

            // The description is the dictionary key, so two enum members with the same description
            // would make Add throw.
            foreach (int eventType in Enum.GetValues(typeof(EFilterType)))
                filterTypes.Add(MethodsEnum.GetDescription((EFilterType)eventType), eventType);

            cbFilterType.DataSource = filterTypes.ToList();
            cbFilterType.DisplayMember = "Key";
            cbFilterType.ValueMember = "Value";

            // Setting DataSource and then SelectedValue raises SelectedIndexChanged, so the
            // visible fields match the stored type before the form appears.
            cbFilterType.SelectedValue = filter.Type;
            tbNameFilter.Text = filter.Name;
            tbCaptionFilter.Text = filter.Caption;
            tbComboQuery.Text = filter.ValueQuery;
            tbGroupBy.Text = filter.GroupBy;
            tbSelect.Text = filter.Select;
            tbWhere.Text = filter.Value;
            tbComboQuery.Text = filter.Query;
            chbIsRequired.Checked = filter.IsRequiredField;

            tbWhere.AutoSize = true;
            // For example, at width 368 a 500-character text gives 500 / (368 / 5) = 500 / 73 = 6
            // in integer division, so the height is 6 * 16 = 96. Text of up to 368 characters
            // keeps a height of 48.
            tbWhere.Height = (tbWhere.Text.Length > tbWhere.Width ? ((tbWhere.Text.Length / (tbWhere.Width / 5)) * 16) : 48);

            bs.DataSource = filter.ComboFilter;
            dgvFilter.DataSource = bs;
        }

        /// <summary>
        /// The grid and the list editors share this binding source, so edits to filter.ComboFilter
        /// show up in dgvFilter.
        /// </summary>
        BindingSource bs = new BindingSource();
        private void btnAddFilter_Click(object sender, EventArgs e)
        {
            // A null list is replaced by a new empty one, and the binding source is pointed at it
            // so later inserts reach the filter.
            if (filter.ComboFilter == null)
                bs.DataSource = filter.ComboFilter = new List<ComboFilter>();

            ComboFilter newFilter = new ComboFilter();
            fAddComboFilter fAddComboFilter = new fAddComboFilter(newFilter);
            if (fAddComboFilter.ShowDialog() != DialogResult.OK)
                return;

            // Inserting at Count through the binding source appends the item to the filter's list
            // and passes the change on to the grid.
            bs.Insert(bs.Count, newFilter);
        }

        private void btnEditFilter_Click(object sender, EventArgs e)
        {
            // Current is null when the grid has no rows.
            if (bs.Current == null)
                return;

            ComboFilter selectedFilter = (ComboFilter)bs.Current;
            fAddComboFilter fAddComboFilter = new fAddComboFilter(selectedFilter);
            if (fAddComboFilter.ShowDialog() != DialogResult.OK)
                return;

            // The dialog changes the same object in place, so the grid only needs to be committed
            // and redrawn.
            bs.EndEdit();
            dgvFilter.Refresh();
        }
    }
}
