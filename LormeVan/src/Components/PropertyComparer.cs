/*
 * Sorts objects of T by the value of one property, read through a PropertyDescriptor, and flips
 * the sign of the result for descending order. The constructor finds
 * Comparer<PropertyType>.Default by reflection and keeps it as a non-generic IComparer.
 * SetPropertyAndDirection can later swap the property and direction, but it does not rebuild that
 * comparer.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace LormeVan.Components
{
    public class PropertyComparer<T> : IComparer<T>
    {
        /// <summary>
        /// Comparer for the property type given to the constructor, used on the boxed values that
        /// GetValue returns.
        /// </summary>
        private readonly IComparer comparer;
        private PropertyDescriptor propertyDescriptor;

        /// <summary>
        /// Holds +1 or -1 and multiplies every comparison result.
        /// </summary>
        private int reverse;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            propertyDescriptor = property;
            var comparerForPropertyType = typeof(Comparer<>).MakeGenericType(property.PropertyType);
            // Reads the public static Default property of the closed Comparer<> type, because the
            // property type is only known at run time.
            comparer = (IComparer)comparerForPropertyType.InvokeMember("Default", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Public, null, null, null);
            SetListSortDirection(direction);
        }
        #region IComparer<T> Members

        public int Compare(T x, T y)
        {
            // Example: ascending, with values 3 and 5, gives 1 × (negative), so x sorts first;
            // descending gives a positive result, so y sorts first.
            return reverse * comparer.Compare(propertyDescriptor.GetValue(x), propertyDescriptor.GetValue(y));
        }
        private void SetPropertyDescriptor(PropertyDescriptor descriptor)
        {
            propertyDescriptor = descriptor;
        }
        private void SetListSortDirection(ListSortDirection direction)
        {
            // Any direction other than Ascending counts as descending.
            reverse = direction == ListSortDirection.Ascending ? 1 : -1;
        }
        public void SetPropertyAndDirection(PropertyDescriptor descriptor, ListSortDirection direction)
        {
            SetPropertyDescriptor(descriptor);
            SetListSortDirection(direction);
        }
        #endregion
    }
}
