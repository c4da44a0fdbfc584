/*
 * Extends BindingList with single-property sorting, so bound views can sort by a column.
 * ApplySortCore sorts the underlying list with PropertyComparer and records the property and
 * direction that the sort queries report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Report.Code.Util
{
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool m_sorted;
        private PropertyDescriptor m_sortProperty;
        private ListSortDirection m_sortDirection;

        public SortableBindingList()
        {
        }
        public SortableBindingList(IList<T> list) : base(list) { }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return m_sorted; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return m_sortDirection; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return m_sortProperty; }
        }

        /// <summary>
        /// Sorting needs the inner storage to be a List&lt;T&gt;. That holds for the parameterless
        /// constructor, and for the other one only if the list passed in is a List&lt;T&gt;.
        /// Otherwise the order is left unchanged and the list reports itself unsorted. A Reset
        /// notification tells bound views to reload everything.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> list = Items as List<T>;
            if (list != null)
            {
                PropertyComparer<T> ipc = new PropertyComparer<T>(prop, direction);
                list.Sort(ipc);
                m_sorted = true;
                m_sortProperty = prop;
                m_sortDirection = direction;
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
            else
            {
                m_sorted = false;
            }
        }

        /// <summary>
        /// Removing a sort is not supported and throws, so the sorted order stays until the list is
        /// sorted again or refilled.
        /// </summary>
        protected override void RemoveSortCore()
        {
            throw new NotSupportedException();
        }
    }
}
