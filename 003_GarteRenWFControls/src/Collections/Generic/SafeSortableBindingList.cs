using System;
using System.Collections.Generic;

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

        public bool Exists(Predicate<T> match) {
            lock (_syncRoot)
                return Items.Exists(match);
        }

        public void AddRange(IEnumerable<T> items) {
            lock (_syncRoot) {
                foreach (T item in items)
                    Add(item);
            }
        }

        /// <summary>
        /// Moves the item at oldIndex to newIndex.
        /// </summary>
        public void Move(int oldIndex, int newIndex) {
            lock (_syncRoot) {
                T item = this[oldIndex];
                RemoveAt(oldIndex);
                Insert(newIndex, item);
            }
        }

        public void RemoveAll(Predicate<T> match) {
            lock (_syncRoot) {
                for (int index = Count - 1; index >= 0; index--) {
                    if (match(this[index]))
                        RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Removes an item that the owner of the list put in itself (a placeholder item).
        /// </summary>
        public void RemoveInternal(T item) {
            lock (_syncRoot)
                Remove(item);
        }
    }
}
