// Stand-in for the FastReport reporting library (namespace FastReport.Data): the data sources that
// a report registers (tables and lists of objects), their columns, and report parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace FastReport.Data
{
    public class Column
    {
        public string Name { get; set; } = "";
        public string Alias { get; set; } = "";
        public Type DataType { get; set; }
        public bool Enabled { get; set; } = true;

        /// <summary>Nested columns (none here: only the first level of properties is listed).</summary>
        public List<Column> Columns { get; } = new List<Column>();
    }

    public abstract class DataSourceBase : Column
    {
        protected DataSourceBase()
        {
            Enabled = false;
        }

        /// <summary>Number of rows.</summary>
        public abstract int RowCount { get; }

        /// <summary>Each row as text, values separated by tabs.</summary>
        internal abstract IEnumerable<string> RowTexts();
    }

    public class TableDataSource : DataSourceBase
    {
        public TableDataSource(DataTable table) : this(table, table.TableName)
        {
        }

        public TableDataSource(DataTable table, string name)
        {
            Table = table;
            DataType = typeof(DataTable);
            Name = Alias = string.IsNullOrEmpty(name) ? table.TableName : name;
            foreach (DataColumn c in table.Columns)
                Columns.Add(new Column { Name = c.ColumnName, Alias = c.Caption, DataType = c.DataType });
        }

        public DataTable Table { get; }

        public override int RowCount => Table.Rows.Count;

        internal override IEnumerable<string> RowTexts()
        {
            yield return string.Join("\t", Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            foreach (DataRow row in Table.Rows)
                if (row.RowState != DataRowState.Deleted)
                    yield return string.Join("\t", row.ItemArray.Select(v => Convert.ToString(v)));
        }
    }

    public class BusinessObjectDataSource : DataSourceBase
    {
        public BusinessObjectDataSource(IEnumerable data, string name)
        {
            Data = data;
            DataType = data.GetType();
            Name = Alias = name;
            Type itemType = data.GetType().GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];
            if (itemType != null)
                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(itemType))
                    Columns.Add(new Column { Name = p.Name, Alias = p.DisplayName, DataType = p.PropertyType });
        }

        public IEnumerable Data { get; }

        public override int RowCount => Data.Cast<object>().Count();

        internal override IEnumerable<string> RowTexts()
        {
            foreach (object item in Data)
            {
                if (item == null)
                    continue;
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                yield return string.Join("\t", Columns.Select(c => Convert.ToString(properties.Find(c.Name, false)?.GetValue(item))));
            }
        }
    }

    public class Parameter
    {
        public Parameter(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }
}
