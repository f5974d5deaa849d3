using System;

namespace GarteRen.WF.Controls.Collections.Generic {
    /// <summary>
    /// A SortableBindingList that background tasks may fill while the dialog reads it: each
    /// change and the sort run under one lock.
    /// </summary>
    [Serializable]
    public class SafeSortableBindingList<T> : SortableBindingList<T> {
        private readonly object _syncRoot = new object();

        protected override void InsertItem(int index, T item) {
            lock (_syncRoot)
                base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item) {
            lock (_syncRoot)
                base.SetItem(index, item);
        }

        protected override void RemoveItem(int index) {
            lock (_syncRoot)
                base.RemoveItem(index);
        }

        protected override void ClearItems() {
            lock (_syncRoot)
                base.ClearItems();
        }

        public new void Sort() {
            lock (_syncRoot)
                base.Sort();
        }
    }
}
