/*
 * Aggregation and reshaping helpers for DataTable. Sum<T> maps T's kind to one typed SumX method.
 * Each SumX walks every row, skips null cells, converts each cell with Convert and accumulates the
 * total; the integer versions use checked arithmetic. OverflowException propagates out of both
 * SumX and Sum<T>, while any other failure becomes a false result. GetColumnMaxLength normalises
 * an unlimited length, and CreatePivot transposes a table around one chosen column.
 */
using System;
using System.Data;
using System.Linq;

namespace GarteRen.WF.Controls.Data
{
    internal static class DataTableEx
    {
        #region Private Methods

        /// <summary>
        /// Returns true when every column has the same DataType. An empty array or a single column
        /// also counts as identical. CreatePivot uses the result to decide whether pivot cells keep
        /// their type or become strings.
        /// </summary>
        private static bool IsAllColumnDataTypeIdentical(DataColumn[] columns)
        {
            Type type = null;
            for (int i = 0; i < columns.Length; i++)
            {
                if (type == null)
                {
                    type = columns[i].DataType;
                }
                else if (!columns[i].DataType.Equals(type))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion // Private Methods

        #region Public Methods

        /// <summary>
        /// Only decimal, double, float and the signed and unsigned 16-, 32- and 64-bit integers are
        /// summed. Any other T, including byte and nullable types, falls through and returns false
        /// with outValue = new T().
        /// </summary>
        public static bool Sum<T>(this DataTable table, string columnName, out T outValue) where T : new()
        {
            outValue = new T();

            CSharpTypes sum = TypesEx.GetCSharpType(typeof(T));

            try
            {
                switch (sum)
                {
                    case CSharpTypes.SystemDecimal:
                        decimal d;
                        if (table.SumDecimal(columnName, out d))
                        {
                            outValue = (T)((object)d);
                            return true;
                        }
                        // When SumX returns false, its partial total is discarded and outValue
                        // stays at new T(), which is zero for these kinds.
                        break;

                    case CSharpTypes.SystemDouble:
                        double e;
                        if (table.SumDouble(columnName, out e))
                        {
                            outValue = (T)((object)e);
                            return true;
                        }
                        break;

                    case CSharpTypes.SystemInt16:
                        short f;
                        if (table.SumInt16(columnName, out f))
                        {
                            outValue = (T)((object)f);
                            return true;
                        }
                        break;

                    case CSharpTypes.SystemInt32:
                        int g;
                        if (table.SumInt32(columnName, out g))
                        {
                            outValue = (T)((object)g);
                            return true;
                        }
                        break;

                    case CSharpTypes.SystemInt64:
                        long h;
                        if (table.SumInt64(columnName, out h))
                        {
                            outValue = (T)((object)h);
                            return true;
                        }
                        break;

                    case CSharpTypes.SystemSingle:
                        float i;
                        if (table.SumSingle(columnName, out i))
                        {
                            outValue = (T)((object)i);
                            return true;
                        }
                        break;

                    case CSharpTypes.SystemUInt16:
                        ushort j;
                        if (table.SumUInt16(columnName, out j))
                        {
                            outValue = (T)((object)j);
                            return true;
                        }
                        break;

                    case CSharpTypes.SystemUInt32:
                        uint k;
                        if (table.SumUInt32(columnName, out k))
                        {
                            outValue = (T)((object)k);
                            return true;
                        }
                        break;

                    case CSharpTypes.SystemUInt64:
                        ulong l;
                        if (table.SumUInt64(columnName, out l))
                        {
                            outValue = (T)((object)l);
                            return true;
                        }
                        break;
                }                
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// An empty table, or a column whose cells are all null, gives 0 and true. With no rows the
        /// column name is never checked, so a missing column still returns true. With rows present,
        /// a missing column or a non-numeric string such as "abc" ends in false. Decimal addition
        /// itself throws OverflowException past decimal's range.
        /// </summary>
        public static bool SumDecimal(this DataTable table, string columnName, out decimal outValue)
        {
            outValue = new decimal();

            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.IsNull(columnName))
                    {
                        continue;
                    }

                    outValue += Convert.ToDecimal(row[columnName]);
                }
                return true;
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Double addition never throws: a total beyond double's range becomes infinity rather than
        /// OverflowException. An OverflowException can still come from Convert. The
        /// single-precision sum below behaves the same way.
        /// </summary>
        public static bool SumDouble(this DataTable table, string columnName, out double outValue)
        {
            outValue = 0;

            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.IsNull(columnName))
                    {
                        continue;
                    }

                    outValue += Convert.ToDouble(row[columnName]);
                }
                return true;
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Null cells are skipped by row.IsNull, so they add nothing instead of failing conversion.
        /// </summary>
        public static bool SumInt16(this DataTable table, string columnName, out short outValue)
        {
            outValue = 0;

            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.IsNull(columnName))
                    {
                        continue;
                    }

                    // short + short is computed as int, so the checked cast back to short is what
                    // detects overflow: 30000 + 3000 = 33000 > 32767 throws. Convert.ToInt16 also
                    // throws for a cell outside the short range, such as 40000.
                    outValue = checked((short)(outValue + Convert.ToInt16(row[columnName])));
                }
                return true;
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        public static bool SumInt32(this DataTable table, string columnName, out int outValue)
        {
            outValue = 0;

            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.IsNull(columnName))
                    {
                        continue;
                    }

                    // The checked context makes int.MaxValue + 1 throw OverflowException instead
                    // of wrapping to a negative number.
                    outValue = checked(outValue + Convert.ToInt32(row[columnName]));
                }
                return true;
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        public static bool SumInt64(this DataTable table, string columnName, out long outValue)
        {
            outValue = 0;

            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.IsNull(columnName))
                    {
                        continue;
                    }

                    // Same rule for long: the checked addition throws once the running total
                    // passes long's range.
                    outValue = checked(outValue + Convert.ToInt64(row[columnName]));
                }
                return true;
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        public static bool SumSingle(this DataTable table, string columnName, out float outValue)
        {
            outValue = 0;

            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.IsNull(columnName))
                    {
                        continue;
                    }

                    outValue += Convert.ToSingle(row[columnName]);
                }
                return true;
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        public static bool SumUInt16(this DataTable table, string columnName, out ushort outValue)
        {
            outValue = 0;

            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.IsNull(columnName))
                    {
                        continue;
                    }

                    // The ushort operands are promoted to int, so the checked cast catches totals
                    // above 65535. A negative cell such as -1 already throws inside
                    // Convert.ToUInt16.
                    outValue = checked((ushort)(outValue + Convert.ToUInt16(row[columnName])));
                }
                return true;
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        public static bool SumUInt32(this DataTable table, string columnName, out uint outValue)
        {
            outValue = 0;

            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.IsNull(columnName))
                    {
                        continue;
                    }

                    // uint addition in a checked context throws when the running total passes
                    // uint.MaxValue.
                    outValue = checked(outValue + Convert.ToUInt32(row[columnName]));
                }
                return true;
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        public static bool SumUInt64(this DataTable table, string columnName, out ulong outValue)
        {
            outValue = 0;

            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.IsNull(columnName))
                    {
                        continue;
                    }

                    // The ulong sum throws when the total passes ulong.MaxValue. A negative cell
                    // throws in Convert.ToUInt64 before any addition.
                    outValue = checked(outValue + Convert.ToUInt64(row[columnName]));
                }
                return true;
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// DataColumn reports -1 for a column with no length limit, and that value is mapped to
        /// Int16.MaxValue (32767). A column name that is not found makes the Columns indexer return
        /// null, so reading MaxLength throws NullReferenceException.
        /// </summary>
        public static int GetColumnMaxLength(this DataTable table, string columnName)
        {
            int maxLength = table.Columns[columnName].MaxLength;
            if (maxLength == -1)
            {
                return Int16.MaxValue;
            }
            return maxLength;
        }

        /// <summary>
        /// Transposes the table: each value of significantColumn becomes a pivot column, and each
        /// remaining column becomes a pivot row whose first cell is its name. For example, columns
        /// Name, Q1, Q2 with rows (A,1,2) and (B,3,4), pivoted on Name, give pivot columns Name, A,
        /// B and rows (Q1,1,3) and (Q2,2,4).
        /// </summary>
        public static DataTable CreatePivot(this DataTable table, DataColumn significantColumn, bool ignoreHiddenColumns)
        {
            Type type = null;

            // 1) Create the data table
            DataTable pivot = new DataTable(table.TableName);
            // The copy loop further down must skip exactly the columns dropped here, in the same
            // order, because its running index assumes pivot rows follow this array.
            DataColumn[] columns = table.Columns.Cast<DataColumn>().Where(x => x.ColumnName.ToLower() != significantColumn.ColumnName.ToLower()).ToArray();
            if (ignoreHiddenColumns)
            {
                columns = columns.Where(x => x.ColumnMapping != MappingType.Hidden).ToArray();
            }

            bool allTypesIdentical = IsAllColumnDataTypeIdentical(columns);

            // 2) Copy the significant column to be the header
            if (allTypesIdentical && columns.Length > 0)
            {
                // Value columns keep the shared type only when every remaining column has it.
                // Mixed types, or no remaining columns, fall back to string, and the cells are
                // then filled with ToString text.
                type = columns[0].DataType;
            }
            else
            {
                type = typeof(string);
            }

            // The header column is always string because it holds former column names.
            DataColumn headerColumn = new DataColumn(significantColumn.ColumnName, typeof(string));
            headerColumn.Caption = significantColumn.ColumnName;
            headerColumn.AllowDBNull = true;

            pivot.Columns.Add(headerColumn);

            // 3) Add a column for each row
            foreach (DataRow row in table.Rows)
            {
                // Periods are removed from the new column's name, while the Caption set below
                // keeps the original text. A name already taken, including the header's own name,
                // gets the first free numeric suffix: three rows valued "A" produce columns A, A1
                // and A2.
                string colName = row[significantColumn.ColumnName].ToString().Replace(".", "");
                if (pivot.Columns.Contains(colName))
                {
                    int i = 1;

                    string name = colName;
                    int idx = i++;
                    while (pivot.Columns.Contains(name + idx.ToString()))
                    {
                        name = colName;
                        idx = i++;
                    }

                    colName = name + idx;
                }

                // Columns are added in table row order after the header at index 0, so table row i
                // always maps to pivot column i + 1.
                DataColumn newDataColumn = new DataColumn(colName, type);
                newDataColumn.Caption = row[significantColumn.ColumnName].ToString();
                newDataColumn.AllowDBNull = true;

                pivot.Columns.Add(newDataColumn);
            }

            // One pivot row per remaining column, created in the same order as the columns array,
            // so the fill loop can find them by a running index.
            foreach (DataColumn column in columns)
            {
                DataRow newRow = pivot.NewRow();
                pivot.Rows.Add(newRow);

                newRow.SetField(pivot.Columns[0], column.ColumnName);
            }

            // Fills the pivot cells: pivot row index, column i + 1 receives table row i, column j.
            // Index advances only for columns that are not skipped, which keeps each value aligned
            // with the pivot row named after its column.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                int index = 0;
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    if (table.Columns[j].Equals(significantColumn))
                    {
                        continue;
                    }

                    if (ignoreHiddenColumns && table.Columns[j].ColumnMapping == MappingType.Hidden)
                    {
                        continue;
                    }

                    if (allTypesIdentical)
                    {
                        pivot.Rows[index][i + 1] = table.Rows[i][j];
                    }
                    else
                    {
                        pivot.Rows[index][i + 1] = table.Rows[i][j].ToString();
                    }
                    index++;
                }
            }
            return pivot;
        }

        #endregion // Public Methods
    }
}
