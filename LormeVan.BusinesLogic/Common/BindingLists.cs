using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Список для привязки к таблицам: сортировка по свойству и фильтр в синтаксисе DataView
    /// (например "[Name] LIKE '%чай%' AND [Price] > 10")
    /// </summary>
    public class TeltaRexBindingList<T> : BindingList<T>, IBindingListView
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;
        private string filter;
        private bool isFiltering;

        /// <summary>
        /// Все элементы списка без учёта фильтра
        /// </summary>
        public List<T> OriginalList { get; } = new List<T>();

        public TeltaRexBindingList() : base(new List<T>())
        {
        }

        public TeltaRexBindingList(IEnumerable<T> items) : base(new List<T>(items ?? Enumerable.Empty<T>()))
        {
            OriginalList.AddRange(Items);
        }

        /// <summary>
        /// Добавить несколько элементов
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            RaiseListChangedEvents = false;
            foreach (T item in items)
                Add(item);
            RaiseListChangedEvents = true;
            ResetBindings();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (!isFiltering)
                OriginalList.Add(item);
        }

        #region Сортировка
        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => isSorted;
        protected override PropertyDescriptor SortPropertyCore => sortProperty;
        protected override ListSortDirection SortDirectionCore => sortDirection;

        /// <summary>
        /// Сортировка по имени свойства
        /// </summary>
        public void ApplySort(string propertyName, ListSortDirection direction)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(T)).Find(propertyName, true)
                ?? throw new ArgumentException($"Свойство {propertyName} не найдено", nameof(propertyName));
            ApplySortCore(property, direction);
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            var list = (List<T>)Items;
            Comparison<T> comparison = (a, b) => Compare(prop.GetValue(a), prop.GetValue(b));
            list.Sort(direction == ListSortDirection.Ascending ? comparison : (a, b) => comparison(b, a));
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private static int Compare(object a, object b)
        {
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a is IComparable comparable) return comparable.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            if (sorts.Count > 0)
                ApplySortCore(sorts[0].PropertyDescriptor, sorts[0].SortDirection);
        }

        public ListSortDescriptionCollection SortDescriptions => isSorted
            ? new ListSortDescriptionCollection(new[] { new ListSortDescription(sortProperty, sortDirection) })
            : new ListSortDescriptionCollection();

        public bool SupportsAdvancedSorting => false;
        #endregion

        #region Фильтр
        public bool SupportsFiltering => true;

        public string Filter
        {
            get => filter;
            set
            {
                filter = value;
                ApplyFilter();
            }
        }

        public void RemoveFilter() => Filter = null;

        private void ApplyFilter()
        {
            List<T> visible = OriginalList;
            if (!string.IsNullOrWhiteSpace(filter))
            {
                DataTable table = ToTable(OriginalList);
                visible = table.Select(filter).Select(r => OriginalList[(int)r["#Index"]]).ToList();
            }

            isFiltering = true;
            RaiseListChangedEvents = false;
            ClearItems();
            foreach (T item in visible)
                Add(item);
            RaiseListChangedEvents = true;
            isFiltering = false;

            if (isSorted)
                ApplySortCore(sortProperty, sortDirection);
            else
                ResetBindings();
        }

        private static DataTable ToTable(List<T> items)
        {
            var table = new DataTable();
            var properties = TypeDescriptor.GetProperties(typeof(T)).Cast<PropertyDescriptor>().ToList();
            table.Columns.Add("#Index", typeof(int));
            foreach (PropertyDescriptor property in properties)
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            for (int i = 0; i < items.Count; i++)
            {
                DataRow row = table.NewRow();
                row["#Index"] = i;
                foreach (PropertyDescriptor property in properties)
                    row[property.Name] = property.GetValue(items[i]) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }
        #endregion
    }

    /// <summary>
    /// Список с сортировкой для привязки к таблицам
    /// </summary>
    public class SortableBindingList<T> : TeltaRexBindingList<T>
    {
        public SortableBindingList()
        {
        }

        public SortableBindingList(IEnumerable<T> items) : base(items)
        {
        }
    }
}

namespace LormeVan.BusinesLogic.Components
{
    /// <summary>
    /// Справочник в памяти с фильтром: OriginalList хранит все элементы, сам список - видимые
    /// </summary>
    public class FilteredBindingList<T> : TeltaRexBindingList<T>
    {
        public FilteredBindingList()
        {
        }

        public FilteredBindingList(IEnumerable<T> items) : base(items)
        {
        }
    }
}
