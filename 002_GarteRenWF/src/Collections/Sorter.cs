/*
 * Compares two objects by the value of one of their public properties, for List.Sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;

namespace GarteRen.WF.Collections
{
    internal class Sorter<T> : IComparer<T>
    {
        private readonly PropertyDescriptor _property;
        private readonly SortOrder _sortOrder;

        /// <summary>
        /// Sorts by the property propertyName of T in the given order; Unspecified keeps every
        /// pair equal.
        /// </summary>
        /// <exception cref="ArgumentException">T has no such property.</exception>
        internal Sorter(string propertyName, SortOrder sortOrder)
        {
            _property = TypeDescriptor.GetProperties(typeof(T)).Find(propertyName, false);
            if (_property == null)
                throw new ArgumentException(propertyName, "propertyName");
            _sortOrder = sortOrder;
        }

        /// <summary>
        /// Null values sort first; other values compare by their own comparison, e.g. strings
        /// by the current culture.
        /// </summary>
        public int Compare(T x, T y)
        {
            if (_sortOrder == SortOrder.Unspecified)
                return 0;
            object valueX = ReferenceEquals(x, null) ? null : _property.GetValue(x);
            object valueY = ReferenceEquals(y, null) ? null : _property.GetValue(y);
            int result = Comparer.Default.Compare(valueX, valueY);
            return _sortOrder == SortOrder.Descending ? -result : result;
        }
    }
}
