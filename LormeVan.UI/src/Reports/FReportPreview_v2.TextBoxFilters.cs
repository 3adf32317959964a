using System.Data;
using System.Windows.Forms;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;

namespace LormeVan.UI.Reports
{
    public partial class FReportPreview_v2
    {
        /// <summary>
        /// Adds a text box with a lookup button in column 1, plus a variable row for it. The button
        /// (Tag = filter name, UniqueName = "kbs" + filter name, the mark of a lookup field for
        /// SerializingFilter) opens the filter's dictionary through OpenForm, which
        /// writes the chosen IDs to the row's Value and their names to the box. With isReadOnly the
        /// box takes no typing.
        /// </summary>
        private void CreateTextBoxButton(TemplateFilters filter, int row, int Index, bool isReadOnly = false, bool isTotalExpression = false)
        {
            KryptonTextBox textBox = new KryptonTextBox { Dock = DockStyle.Fill, Name = filter.Name, ReadOnly = isReadOnly };
            ButtonSpecAny button = new ButtonSpecAny { Tag = filter.Name, UniqueName = "kbs" + filter.Name };
            button.Click += btn_Click;
            textBox.ButtonSpecs.Add(button);
            AddFilterControl(textBox, filter, row, Index);
        }

        /// <summary>
        /// Adds a text box that takes only a number (digits and one decimal separator).
        /// </summary>
        private void CreateTextBoxNumeric(TemplateFilters filter, int row, int Index)
        {
            KryptonTextBox textBox = new KryptonTextBox { Dock = DockStyle.Fill, Name = filter.Name };
            textBox.KeyPress += tbFilterValue_KeyPress;
            AddFilterControl(textBox, filter, row, Index);
        }

        /// <summary>
        /// Adds a number box with a condition button (=, &gt;, &lt;, &gt;=, &lt;=); the chosen condition is the
        /// button's Tag (ButtonSpecs[0].Tag), set from its menu by Cms_ItemClicked.
        /// </summary>
        private void CreateTextBoxNumericEquality(TemplateFilters filter, int row, int Index)
        {
            KryptonTextBox textBox = new KryptonTextBox { Dock = DockStyle.Fill, Name = filter.Name };
            textBox.KeyPress += tbFilterValue_KeyPress;
            ButtonSpecAny button = new ButtonSpecAny { Text = "=", Tag = "=" };
            ContextMenuStrip cms = new ContextMenuStrip { Tag = button };
            foreach (string condition in new[] { "=", ">", "<", ">=", "<=" })
            {
                cms.Items.Add(new ToolStripMenuItem(condition) { Tag = condition, Checked = condition == "=" });
            }
            cms.ItemClicked += Cms_ItemClicked;
            button.ContextMenuStrip = cms;
            textBox.ButtonSpecs.Add(button);
            AddFilterControl(textBox, filter, row, Index);
        }

        private void AddFilterControl(Control control, TemplateFilters filter, int row, int Index)
        {
            tlpFilters.Controls.Add(control, 1, row);
            bsVariables.AddNew();
            ((DataRowView)bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }
    }
}
