/*
 * Extension methods that set one column property at a time across a DataColumnCollection:
 * AllowDBNull, ReadOnly, or the ColumnMapping used to hide and show columns. Each action has a
 * form for all columns and a form taking an array of names, and names not found in the collection
 * are skipped without error. Show changes only columns whose mapping is Hidden, so Element,
 * Attribute or any other mapping already set is kept.
 */
namespace GarteRen.WF.Data
{
    using System.Data;

    public static class DataColumnCollectionEx
    {
        #region Public Methods

        /// <summary>
        /// Setting false on a column whose rows already hold nulls makes DataColumn throw; the loop
        /// then stops at that column, and the columns before it stay changed.
        /// </summary>
        public static void AllowDBNull(this DataColumnCollection columns, bool value)
        {
            foreach (DataColumn c in columns)
            {
                c.AllowDBNull = value;
            }
        }

        /// <summary>
        /// A null array throws NullReferenceException at the foreach; a duplicate name just sets
        /// the same column twice.
        /// </summary>
        public static void AllowDBNull(this DataColumnCollection columns, bool value, string[] columnsNames)
        {
            foreach (string c in columnsNames)
            {
                if (columns.Contains(c))
                {
                    columns[c].AllowDBNull = value;
                }
            }
        }

        public static void ReadOnly(this DataColumnCollection columns, bool value)
        {
            foreach (DataColumn c in columns)
            {
                c.ReadOnly = value;
            }
        }

        public static void ReadOnly(this DataColumnCollection columns, bool value, string[] columnsNames)
        {
            foreach (string c in columnsNames)
            {
                if (columns.Contains(c))
                {
                    columns[c].ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// Hidden is the mapping that CreatePivot in DataTableEx filters out when
        /// ignoreHiddenColumns is true.
        /// </summary>
        public static void Hide(this DataColumnCollection columns)
        {
            foreach (DataColumn c in columns)
            {
                c.ColumnMapping = MappingType.Hidden;
            }
        }

        public static void Hide(this DataColumnCollection columns, string[] columnsNames)
        {
            foreach (string c in columnsNames)
            {
                if (columns.Contains(c))
                {
                    columns[c].ColumnMapping = MappingType.Hidden;
                }
            }
        }

        /// <summary>
        /// Example: the mappings Hidden, Attribute, Hidden become Element, Attribute, Element.
        /// </summary>
        public static void Show(this DataColumnCollection columns)
        {
            foreach (DataColumn c in columns)
            {
                if (c.ColumnMapping == MappingType.Hidden)
                {
                    c.ColumnMapping = MappingType.Element;
                }
            }
        }

        /// <summary>
        /// Passing MappingType.Hidden leaves every column as it was.
        /// </summary>
        public static void Show(this DataColumnCollection columns, MappingType columnMapping)
        {
            foreach (DataColumn c in columns)
            {
                if (c.ColumnMapping == MappingType.Hidden)
                {
                    c.ColumnMapping = columnMapping;
                }
            }
        }

        public static void Show(this DataColumnCollection columns, string[] columnsNames)
        {
            foreach (string c in columnsNames)
            {
                if (columns.Contains(c))
                {
                    if (columns[c].ColumnMapping == MappingType.Hidden)
                    {
                        columns[c].ColumnMapping = MappingType.Element;
                    }
                }
            }
        }

        public static void Show(this DataColumnCollection columns, string[] columnsNames, MappingType columnMapping)
        {
            foreach (string c in columnsNames)
            {
                if (columns.Contains(c))
                {
                    if (columns[c].ColumnMapping == MappingType.Hidden)
                    {
                        columns[c].ColumnMapping = columnMapping;
                    }
                }
            }
        }

        #endregion Public Methods
    }
}
