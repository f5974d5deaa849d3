using System;
using System.Collections;
using System.Collections.Generic;

namespace GarteRen.WF.Controls.Collections.Generic {
    /// <summary>
    /// A stack with a capacity: a push onto a full stack first drops the given number of its
    /// oldest items.
    /// </summary>
    internal class StackExtra<T> : IEnumerable<T> {
        private readonly List<T> _items = new List<T>();
        private readonly int _maxCount;
        private readonly int _leftTrim;

        /// <summary>
        /// A stack without a capacity.
        /// </summary>
        internal StackExtra()
            : this(int.MaxValue, 0) {
        }

        /// <summary>
        /// A stack of at most maxCount items that drops the leftTrim oldest (at least one) when a
        /// push would exceed it.
        /// </summary>
        internal StackExtra(int maxCount, int leftTrim) {
            _maxCount = maxCount;
            _leftTrim = Math.Max(1, Math.Min(leftTrim, maxCount));
        }

        internal int Count {
            get { return _items.Count; }
        }

        internal void Push(T item) {
            if (_items.Count >= _maxCount)
                _items.RemoveRange(0, Math.Min(_leftTrim, _items.Count));
            _items.Add(item);
        }

        internal bool TryPeek(out T item) {
            if (_items.Count == 0) {
                item = default(T);
                return false;
            }
            item = _items[_items.Count - 1];
            return true;
        }

        internal bool TryPop(out T item) {
            if (!TryPeek(out item))
                return false;
            _items.RemoveAt(_items.Count - 1);
            return true;
        }

        internal void Clear() {
            _items.Clear();
        }

        /// <summary>
        /// Enumerates from the top of the stack, the item a pop would return first.
        /// </summary>
        public IEnumerator<T> GetEnumerator() {
            for (int i = _items.Count - 1; i >= 0; i--)
                yield return _items[i];
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
