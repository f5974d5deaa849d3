/*
 * A BindingList that sorts: by a column through IBindingList (a bound grid's header click), by
 * the items' own comparison through Sort(), and through its public Items list. It also finds an
 * item by a property value through IBindingList (a BindingSource's Find).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace GarteRen.WF.Controls.Collections.Generic {
    [Serializable]
    public class SortableBindingList<T> : BindingList<T> {
        private bool _isSorted;
        private ListSortDirection _sortDirection;
        [NonSerialized]
        private PropertyDescriptor _sortProperty;

        /// <summary>
        /// The underlying list; sorting it directly, e.g. Items.Sort(comparer), raises no
        /// ListChanged event.
        /// </summary>
        public new List<T> Items {
            get { return (List<T>)base.Items; }
        }

        /// <summary>
        /// Sorts the items by their default comparison and tells bound controls to reload.
        /// </summary>
        public void Sort() {
            Items.Sort();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override bool SupportsSortingCore {
            get { return true; }
        }

        protected override bool IsSortedCore {
            get { return _isSorted; }
        }

        protected override ListSortDirection SortDirectionCore {
            get { return _sortDirection; }
        }

        protected override PropertyDescriptor SortPropertyCore {
            get { return _sortProperty; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction) {
            _sortProperty = prop;
            _sortDirection = direction;
            Items.Sort((x, y) => {
                int result = Comparer.Default.Compare(prop.GetValue(x), prop.GetValue(y));
                return direction == ListSortDirection.Descending ? -result : result;
            });
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override bool SupportsSearchingCore {
            get { return true; }
        }

        /// <summary>
        /// The index of the first item whose property equals the key (a BindingSource's Find), or -1.
        /// </summary>
        protected override int FindCore(PropertyDescriptor prop, object key) {
            for (int index = 0; index < Count; index++) {
                if (Equals(prop.GetValue(Items[index]), key))
                    return index;
            }
            return -1;
        }

        protected override void RemoveSortCore() {
            _isSorted = false;
            _sortProperty = null;
        }
    }
}
