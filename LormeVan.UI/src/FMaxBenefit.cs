using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FrontOffice;

namespace LormeVan.UI
{
    /// <summary>
    /// Льготы MAX: правила скидки по группам товаров и часам действия, которые касса применяет к покупателю,
    /// подтвердившему льготу через MAX (MaxBenefitSettings)
    /// </summary>
    public class FMaxBenefit : Form
    {
        private readonly DataGridView dgvRules = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, Name = "dgvRules" };
        private readonly BindingList<MaxBenefitRule> rules = new BindingList<MaxBenefitRule>();
        private readonly MaxBenefitSettings settings;

        public FMaxBenefit()
        {
            Text = "Льготы";
            StartPosition = FormStartPosition.CenterParent;
            Width = 700;
            Height = 450;
            settings = MaxBenefitSettings.Load(readFromDB: true);
            settings.Rules.ForEach(rules.Add);

            DataTable groups = DictionaryGroups.GetGroups(ECodeDataType.Goods);
            dgvRules.Columns.Add(new DataGridViewComboBoxColumn
            {
                CellTemplate = new GroupCell(),
                DataPropertyName = nameof(MaxBenefitRule.GroupID), HeaderText = "Группа товаров", Width = 250,
                DataSource = groups, DisplayMember = "Name", ValueMember = "ID"
            });
            dgvRules.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(MaxBenefitRule.Percent), HeaderText = "Скидка, %", Width = 90 });
            dgvRules.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(MaxBenefitRule.From), HeaderText = "С (чч:мм)", Width = 90 });
            dgvRules.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(MaxBenefitRule.To), HeaderText = "По (чч:мм)", Width = 90 });
            dgvRules.DataSource = rules;
            // The typed value goes into the rule (Mono's grid does not write it back to the row)
            dgvRules.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex < 0 || !(dgvRules.Rows[e.RowIndex].DataBoundItem is MaxBenefitRule rule))
                    return;
                PropertyDescriptor property = TypeDescriptor.GetProperties(rule)[dgvRules.Columns[e.ColumnIndex].DataPropertyName];
                object value = dgvRules[e.ColumnIndex, e.RowIndex].Value;
                property.SetValue(rule, value is string text ? property.Converter.ConvertFromString(text) : Convert.ChangeType(value, property.PropertyType));
            };

            var tsMain = new ToolStrip();
            tsMain.Items.Add("Добавить", null, (s, e) => rules.Add(new MaxBenefitRule()));
            tsMain.Items.Add("Удалить", null, (s, e) => { if (dgvRules.CurrentRow?.DataBoundItem is MaxBenefitRule rule) rules.Remove(rule); });
            tsMain.Items.Add("Сохранить", null, (s, e) => Save());
            Controls.Add(dgvRules);
            Controls.Add(tsMain);
        }

        private void Save()
        {
            dgvRules.EndEdit();
            settings.Rules.Clear();
            settings.Rules.AddRange(rules);
            settings.Save();
        }

        /// <summary>
        /// The group chosen in the cell's list is taken as its ID (Mono's combo cell parses the shown name as the ID, fails,
        /// and keeps the cell in edit, so nothing typed in the row reaches the rule)
        /// </summary>
        private class GroupCell : DataGridViewComboBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
                => DataGridView?.EditingControl is ComboBox list && list.SelectedValue != null
                    ? list.SelectedValue
                    : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);

            /// <summary>The rule's group is shown by its name (Mono's combo cell shows the ID itself)</summary>
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
                => (OwningColumn as DataGridViewComboBoxColumn)?.DataSource is DataTable groups && groups.Rows.Cast<DataRow>().FirstOrDefault(r => Equals(r["ID"], value)) is DataRow row
                    ? row["Name"]
                    : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }
}
