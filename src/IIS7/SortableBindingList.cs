using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace IIS7
{
    /// <summary>
    /// BindingList that a DataGridView can sort by a column's property (header click).
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => isSorted;
        protected override PropertyDescriptor SortPropertyCore => sortProperty;
        protected override ListSortDirection SortDirectionCore => sortDirection;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = (List<T>)this.Items;
            List<T> sorted = direction == ListSortDirection.Ascending
                ? items.OrderBy(x => prop.GetValue(x), Comparer<object>.Default).ToList()
                : items.OrderByDescending(x => prop.GetValue(x), Comparer<object>.Default).ToList();
            items.Clear();
            items.AddRange(sorted);
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
        }
    }
}
