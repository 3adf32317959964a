// Stand-in for the DataGridViewAutoFilter library: a column header cell with a drop-down list of the
// column's values that filters the grid's bound list (IBindingListView.Filter) by the chosen value,
// sorts on a header click, and the static helpers the report forms call (filter status, active
// filters, remove all filters).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DataGridViewAutoFilter
{
    public class DataGridViewAutoFilterColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        private const int ButtonWidth = 16;
        private const string AllText = "(All)";
        private const string BlanksText = "(Blanks)";
        private const string NonBlanksText = "(NonBlanks)";

        private bool automaticSortingEnabled = true;

        /// <summary>One active column filter.</summary>
        public class ValueFilter
        {
            public string header;
            public string expression;
            public string value;
            public string strFilter;
        }

        /// <summary>The filter of this column, or null when the column is not filtered.</summary>
        private ValueFilter filter;

        public DataGridViewAutoFilterColumnHeaderCell()
        {
        }

        public DataGridViewAutoFilterColumnHeaderCell(DataGridViewColumnHeaderCell oldHeaderCell)
        {
            ContextMenuStrip = oldHeaderCell.ContextMenuStrip;
            ErrorText = oldHeaderCell.ErrorText;
            Tag = oldHeaderCell.Tag;
            ToolTipText = oldHeaderCell.ToolTipText;
            Value = oldHeaderCell.Value;
            ValueType = oldHeaderCell.ValueType;
            if (oldHeaderCell.HasStyle)
                Style = oldHeaderCell.Style;
        }

        public bool AutomaticSortingEnabled
        {
            get { return automaticSortingEnabled; }
            set
            {
                automaticSortingEnabled = value;
                if (OwningColumn != null)
                    OwningColumn.SortMode = value ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        public override object Clone()
        {
            var clone = (DataGridViewAutoFilterColumnHeaderCell)base.Clone();
            clone.AutomaticSortingEnabled = AutomaticSortingEnabled;
            return clone;
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            if (OwningColumn != null)
                OwningColumn.SortMode = automaticSortingEnabled ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                errorText, cellStyle, advancedBorderStyle, paintParts);
            if ((paintParts & DataGridViewPaintParts.ContentBackground) == 0 || cellBounds.Width < ButtonWidth * 2)
                return;
            var button = new Rectangle(cellBounds.Right - ButtonWidth - 2, cellBounds.Top + (cellBounds.Height - ButtonWidth) / 2, ButtonWidth, ButtonWidth);
            ControlPaint.DrawComboButton(graphics, button, filter != null ? ButtonState.Checked : ButtonState.Normal);
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (DataGridView != null && e.Button == MouseButtons.Left)
            {
                Rectangle bounds = DataGridView.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
                if (e.X >= bounds.Width - ButtonWidth - 2)
                {
                    ShowDropDownList();
                    return;
                }
                if (automaticSortingEnabled)
                {
                    bool ascending = DataGridView.SortedColumn != OwningColumn || DataGridView.SortOrder != SortOrder.Ascending;
                    DataGridView.Sort(OwningColumn, ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>Shows the list of the column's values under the header; a click filters by the value.</summary>
        public void ShowDropDownList()
        {
            IBindingListView list = GetList(DataGridView);
            if (list == null || OwningColumn == null)
                return;

            var menu = new ContextMenuStrip();
            menu.Items.Add(AllText, null, (s, a) => ApplyFilter(null));
            menu.Items.Add(BlanksText, null, (s, a) => ApplyFilter(new ValueFilter
            {
                header = OwningColumn.Name, expression = "=", value = BlanksText,
                strFilter = $"([{ColumnName}] IS NULL OR Convert([{ColumnName}], System.String) = '')"
            }));
            menu.Items.Add(NonBlanksText, null, (s, a) => ApplyFilter(new ValueFilter
            {
                header = OwningColumn.Name, expression = "<>", value = NonBlanksText,
                strFilter = $"([{ColumnName}] IS NOT NULL AND Convert([{ColumnName}], System.String) <> '')"
            }));
            menu.Items.Add(new ToolStripSeparator());

            foreach (var pair in DistinctValues(list))
            {
                object v = pair.Value;
                menu.Items.Add(pair.Key, null, (s, a) => ApplyFilter(new ValueFilter
                {
                    header = OwningColumn.Name, expression = "=", value = pair.Key,
                    strFilter = $"[{ColumnName}] = {Literal(v)}"
                }));
            }

            Rectangle bounds = DataGridView.GetCellDisplayRectangle(ColumnIndex, -1, false);
            menu.Closed += (s, a) => DataGridView?.BeginInvoke((Action)menu.Dispose);
            menu.Show(DataGridView, new Point(bounds.Left, bounds.Bottom));
        }

        private string ColumnName => string.IsNullOrEmpty(OwningColumn.DataPropertyName) ? OwningColumn.Name : OwningColumn.DataPropertyName;

        private SortedDictionary<string, object> DistinctValues(IBindingListView list)
        {
            var values = new SortedDictionary<string, object>(StringComparer.CurrentCulture);
            PropertyDescriptor property = (list as ITypedList)?.GetItemProperties(null)?.Find(ColumnName, true);
            if (property == null && list.Count > 0)
                property = TypeDescriptor.GetProperties(list[0]).Find(ColumnName, true);
            if (property == null)
                return values;
            foreach (object item in list)
            {
                object v = property.GetValue(item);
                if (v == null || v == DBNull.Value || v.ToString() == "")
                    continue;
                string text = Convert.ToString(v, CultureInfo.CurrentCulture);
                if (!values.ContainsKey(text))
                    values.Add(text, v);
            }
            return values;
        }

        private static string Literal(object v)
        {
            switch (v)
            {
                case string s:
                    return "'" + s.Replace("'", "''") + "'";
                case DateTime d:
                    return "#" + d.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                case bool b:
                    return b ? "true" : "false";
                case IFormattable f:
                    return f.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return "'" + v.ToString().Replace("'", "''") + "'";
            }
        }

        /// <summary>Replaces this column's part of the bound list's filter with the new one.</summary>
        private void ApplyFilter(ValueFilter newFilter)
        {
            IBindingListView list = GetList(DataGridView);
            if (list == null)
                return;
            string current = RemovePart(list.Filter ?? "", filter?.strFilter);
            filter = newFilter;
            if (newFilter != null)
                current = string.IsNullOrWhiteSpace(current) ? newFilter.strFilter : current + " AND " + newFilter.strFilter;
            list.Filter = current;
            DataGridView?.InvalidateCell(this);
        }

        private static string RemovePart(string filterText, string part)
        {
            if (string.IsNullOrEmpty(part) || string.IsNullOrEmpty(filterText))
                return filterText;
            if (filterText == part)
                return "";
            int i = filterText.IndexOf(" AND " + part, StringComparison.Ordinal);
            if (i >= 0)
                return filterText.Remove(i, part.Length + 5);
            i = filterText.IndexOf(part + " AND ", StringComparison.Ordinal);
            if (i >= 0)
                return filterText.Remove(i, part.Length + 5);
            return filterText;
        }

        internal static IBindingListView GetList(DataGridView dataGridView)
        {
            if (dataGridView?.DataSource == null || dataGridView.BindingContext == null)
                return null;
            var manager = dataGridView.BindingContext[dataGridView.DataSource, dataGridView.DataMember] as CurrencyManager;
            var list = manager?.List as IBindingListView;
            return list != null && list.SupportsFiltering ? list : null;
        }

        internal static IEnumerable<DataGridViewAutoFilterColumnHeaderCell> Cells(DataGridView dataGridView)
        {
            return dataGridView.Columns.Cast<DataGridViewColumn>()
                .Select(c => c.HeaderCell as DataGridViewAutoFilterColumnHeaderCell)
                .Where(c => c != null);
        }

        internal void Reset()
        {
            filter = null;
        }

        /// <summary>"N of M records found" while the bound list is filtered, else an empty string.</summary>
        public static string GetFilterStatus(DataGridView dataGridView)
        {
            IBindingListView list = GetList(dataGridView);
            if (list == null || string.IsNullOrEmpty(list.Filter))
                return string.Empty;
            int total = list.Count;
            if (list is BindingSource bs && bs.List is DataView view)
                total = view.Table.Rows.Count;
            else if (list is DataView dv)
                total = dv.Table.Rows.Count;
            return string.Format("{0} of {1} records found", list.Count, total);
        }

        /// <summary>The active column filters of the grid.</summary>
        public static void GetFilter(DataGridView dataGridView, out List<ValueFilter> filters)
        {
            filters = Cells(dataGridView).Where(c => c.filter != null).Select(c => c.filter).ToList();
        }

        /// <summary>Clears every column filter and the bound list's filter.</summary>
        public static void RemoveFilter(DataGridView dataGridView)
        {
            if (dataGridView == null)
                return;
            foreach (var cell in Cells(dataGridView))
                cell.Reset();
            IBindingListView list = GetList(dataGridView);
            if (list != null)
                list.RemoveFilter();
            dataGridView.Invalidate();
        }
    }

    public class DataGridViewAutoFilterTextBoxColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewAutoFilterTextBoxColumn()
        {
            HeaderCell = new DataGridViewAutoFilterColumnHeaderCell();
        }

        public static void RemoveFilter(DataGridView dataGridView)
        {
            DataGridViewAutoFilterColumnHeaderCell.RemoveFilter(dataGridView);
        }
    }
}
