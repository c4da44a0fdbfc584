/*
 * Sorts items by the value of one property. The descriptor and sort direction are fixed when the
 * comparer is built, and a descending sort simply negates the ascending result.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Report.Code.Util
{
    /// <summary>
    /// Compares two items by the value of one property, for SortableBindingList.
    /// </summary>
    public class PropertyComparer<T> : IComparer<T>
    {
        private readonly PropertyDescriptor m_property;
        private readonly ListSortDirection m_direction;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            m_property = property;
            m_direction = direction;
        }

        public int Compare(T x, T y)
        {
            // Comparer.Default treats null as less than any value, and it throws when neither
            // value implements IComparable.
            int result = Comparer.Default.Compare(m_property.GetValue(x), m_property.GetValue(y));
            return m_direction == ListSortDirection.Ascending ? result : -result;
        }
    }
}
