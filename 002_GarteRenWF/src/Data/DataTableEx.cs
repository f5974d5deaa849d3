/*
 * Totals a numeric column of a DataTable and builds a pivot whose rows and columns are swapped.
 * Sum<T> maps T to one of the typed Sum methods. Each of those walks every row, skips null cells,
 * converts the rest with Convert and adds them. An OverflowException is passed on to the caller,
 * while any other failure becomes a false result. CreatePivot builds output columns from the
 * significant column's values, adds one row per remaining column, then copies the cells across.
 * IsAllColumnDataTypeIdentical decides whether values keep their type or become strings.
 */
namespace GarteRen.WF.Data
{
    using System;
    using System.Data;
    using GarteRen.WF.Controls.Data;
    using System.Linq;

    public static class DataTableEx
    {
        #region Private Methods

        /// <summary>
        /// Compares each column's DataType with the first one's; an empty or one-element array
        /// returns true. Example: Int32, Int32, String returns false at the third column.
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

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Only the nine numeric types listed are summed; any other T, such as Byte, reaches
        /// default and returns false with outValue left at new T().
        /// </summary>
        public static bool Sum<T>(this DataTable table, string columnName, out T outValue) where T : new()
        {
            outValue = new T();
            // This runs outside the try, so an exception from GetCSharpType reaches the caller
            // directly.
            CSharpTypes type = typeof(T).GetCSharpType();
            try
            {
                switch (type)
                {
                    case CSharpTypes.SystemDecimal:
                        {
                            decimal _decimal;
                            if (SumDecimal(table, columnName, out _decimal))
                            {
                                outValue = (T)(object)_decimal;
                                return true;
                            }
                            break;
                        }
                    case CSharpTypes.SystemDouble:
                        {
                            double _double;
                            if (SumDouble(table, columnName, out _double))
                            {
                                outValue = (T)(object)_double;
                                return true;
                            }
                            break;
                        }
                    case CSharpTypes.SystemInt16:
                        {
                            short _int16;
                            if (SumInt16(table, columnName, out _int16))
                            {
                                outValue = (T)(object)_int16;
                                return true;
                            }
                            break;
                        }
                    case CSharpTypes.SystemInt32:
                        {
                            int _int32;
                            if (SumInt32(table, columnName, out _int32))
                            {
                                outValue = (T)(object)_int32;
                                return true;
                            }
                            break;
                        }
                    case CSharpTypes.SystemInt64:
                        {
                            long _int64;
                            if (SumInt64(table, columnName, out _int64))
                            {
                                outValue = (T)(object)_int64;
                                return true;
                            }
                            break;
                        }
                    case CSharpTypes.SystemSingle:
                        {
                            float _float;
                            if (SumSingle(table, columnName, out _float))
                            {
                                outValue = (T)(object)_float;
                                return true;
                            }
                            break;
                        }
                    case CSharpTypes.SystemUInt16:
                        {
                            ushort _uint16;
                            if (SumUInt16(table, columnName, out _uint16))
                            {
                                outValue = (T)(object)_uint16;
                                return true;
                            }
                            break;
                        }
                    case CSharpTypes.SystemUInt32:
                        {
                            uint _uint32;
                            if (SumUInt32(table, columnName, out _uint32))
                            {
                                outValue = (T)(object)_uint32;
                                return true;
                            }
                            break;
                        }
                    case CSharpTypes.SystemUInt64:
                        {
                            ulong _uint64;
                            if (SumUInt64(table, columnName, out _uint64))
                            {
                                outValue = (T)(object)_uint64;
                                return true;
                            }
                            break;
                        }

                    default:
                        break;
                }
            }
            catch (OverflowException)
            {
                // Rethrowing with a bare throw keeps the stack trace and stops the bare catch
                // below from swallowing an overflow.
                throw;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// An empty table returns true with 0. A missing column name, or a row in Deleted state,
        /// makes access throw and ends in false. outValue then holds the total of the rows read
        /// before the failure, so read it only when the result is true.
        /// </summary>
        public static bool SumDecimal(this DataTable table, string columnName, out decimal outValue)
        {
            outValue = 0;
            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (!row.IsNull(columnName))
                    {
                        // Text cells are parsed with the current culture; a total beyond decimal's
                        // range throws OverflowException, which reaches the caller.
                        outValue += Convert.ToDecimal(row[columnName]);
                    }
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

        public static bool SumDouble(this DataTable table, string columnName, out double outValue)
        {
            outValue = 0;
            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (!row.IsNull(columnName))
                    {
                        // Double addition never throws: a total past double.MaxValue becomes
                        // positive infinity, and true is still returned.
                        outValue += Convert.ToDouble(row[columnName]);
                    }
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

        public static bool SumInt16(this DataTable table, string columnName, out short outValue)
        {
            outValue = 0;
            try
            {
                foreach (DataRow row in table.Rows)
                {
                    if (!row.IsNull(columnName))
                    {
                        // Convert.ToInt16 throws OverflowException for a cell such as 40000. The
                        // addition is checked, so 30000 + 30000 also throws OverflowException.
                        outValue = checked((short)(outValue + Convert.ToInt16(row[columnName])));
                    }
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
                    if (!row.IsNull(columnName))
                    {
                        // The same rule holds at 32 bits: a total past int.MaxValue raises
                        // OverflowException, as does a single cell outside Int32 range.
                        outValue = checked(outValue + Convert.ToInt32(row[columnName]));
                    }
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
                    if (!row.IsNull(columnName))
                    {
                        // Convert.ToInt64 rounds fractional cells to even, so 2.5 adds 2 and 3.5
                        // adds 4.
                        outValue = checked(outValue + Convert.ToInt64(row[columnName]));
                    }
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
                    if (!row.IsNull(columnName))
                    {
                        // Single keeps about seven significant digits, so adding 1 to 16777216
                        // leaves 16777216.
                        outValue += Convert.ToSingle(row[columnName]);
                    }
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
                    if (!row.IsNull(columnName))
                    {
                        // A negative cell such as -1 makes Convert.ToUInt16 throw
                        // OverflowException, which reaches the caller instead of producing false.
                        outValue = checked((ushort)(outValue + Convert.ToUInt16(row[columnName])));
                    }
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
                    if (!row.IsNull(columnName))
                    {
                        // As with UInt16, a negative cell throws, and a running total past
                        // uint.MaxValue throws OverflowException.
                        outValue = checked(outValue + Convert.ToUInt32(row[columnName]));
                    }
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
                    if (!row.IsNull(columnName))
                    {
                        // Convert.ToUInt64 accepts decimal and text values up to ulong.MaxValue,
                        // which is beyond Int64's range.
                        outValue = checked(outValue + Convert.ToUInt64(row[columnName]));
                    }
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
        /// Pobranie rozmiaru kolumny w bajtach. Zwraca short.MaxValue (32767) dla kolumn o wartości (-1)
        /// </summary>
        /// <param name="table"></param>
        /// <param name="columnName"></param>
        public static int GetColumnMaxLength(this DataTable table, string columnName)
        {
            // The string indexer returns null for an unknown name, so a missing column throws
            // NullReferenceException here. MaxLength is -1 when no limit is set, which is the
            // default for every column.
            int length = table.Columns[columnName].MaxLength;
            return length == -1 ? short.MaxValue : length;
        }

        /// <summary>
        /// Creating pivote table, transforming primary columns into pivot rows and significant column into columns
        /// </summary>
        /// <param name="significantColumn">column name which will be used to create pivot columns</param>
        /// <param name="ignoreHiddenColumns">true for ignore hidden coulumns</param>
        public static DataTable CreatePivot(this DataTable table, DataColumn significantColumn, bool ignoreHiddenColumns)
        {
            // Worked example: columns Name, Q1, Q2, with Name significant and rows (A,1,2) and
            // (B,3,4), give pivot columns Name, A, B and rows (Q1,1,3) and (Q2,2,4).
            Type primaryColumnDataType = null;
            DataTable pivot = new DataTable(table.TableName);
            // Exclusion here is by case-insensitive name, while the copy loop below excludes by
            // column identity. The two agree only when significantColumn belongs to this table, so
            // pass one of its own columns.
            DataColumn[] primaryColumns = table.Columns.Cast<DataColumn>().Where(x => (x.ColumnName.ToLower() != significantColumn.ColumnName.ToLower())).ToArray();
            if (ignoreHiddenColumns)
            {
                primaryColumns = primaryColumns.Where(x => x.ColumnMapping != MappingType.Hidden).ToArray();
            }
            bool primaryColumnsIdentical = IsAllColumnDataTypeIdentical(primaryColumns);
            if (primaryColumnsIdentical && primaryColumns.Length > 0)
            {
                primaryColumnDataType = primaryColumns[0].DataType;
            }
            else
            {
                // Mixed types force every data column to string, and the copy loop then stores
                // each cell through ToString().
                primaryColumnDataType = typeof(string);
            }
            // This first column holds the source column names that label each pivot row.
            DataColumn column = new DataColumn(significantColumn.ColumnName, typeof(string));
            column.Caption = significantColumn.ColumnName;
            column.AllowDBNull = true;
            pivot.Columns.Add(column);
            foreach (DataRow row in table.Rows)
            {
                // Dots are removed from the name but kept in the caption, so a value 1.5 names its
                // column 15 while the caption still shows 1.5.
                string columnName = row[significantColumn.ColumnName].ToString().Replace(".", "");
                if (pivot.Columns.Contains(columnName))
                {
                    // A duplicate gets the lowest free numeric suffix. Three rows holding A
                    // produce columns A, A1 and A2, because the third tries A1, finds it taken,
                    // then takes A2. Likewise 1.5 after 15 becomes 151.
                    int increment = 1;
                    string newColumnName = columnName + increment++;
                    while (pivot.Columns.Contains(newColumnName))
                    {
                        newColumnName = columnName + increment++;
                    }
                    columnName = newColumnName;
                }
                DataColumn newColumn = new DataColumn(columnName, primaryColumnDataType);
                newColumn.Caption = row[significantColumn.ColumnName].ToString();
                newColumn.AllowDBNull = true;
                pivot.Columns.Add(newColumn);
            }
            // Rows are added in primaryColumns order, before any values are set, so the copy loop
            // can address them by index.
            foreach (DataColumn dataColumn in primaryColumns)
            {
                DataRow row = pivot.NewRow();
                pivot.Rows.Add(row);
                row.SetField<string>(pivot.Columns[0], dataColumn.ColumnName);
            }
            // Each source row fills pivot column rowIndex + 1, skipping the label column at 0.
            // rowPivotIndex advances only for columns that the same filters keep, so it stays in
            // step with the rows added above.
            for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
            {
                int rowPivotIndex = 0;
                for (int columnIndex = 0; columnIndex < table.Columns.Count; columnIndex++)
                {
                    if (!table.Columns[columnIndex].Equals(significantColumn))
                    {
                        if (ignoreHiddenColumns && table.Columns[columnIndex].ColumnMapping == MappingType.Hidden)
                        {
                            continue;
                        }
                        if (primaryColumnsIdentical)
                        {
                            // With identical types, cells are copied as their own values, DBNull
                            // included.
                            pivot.Rows[rowPivotIndex][rowIndex + 1] = table.Rows[rowIndex][columnIndex];
                        }
                        else
                        {
                            pivot.Rows[rowPivotIndex][rowIndex + 1] = table.Rows[rowIndex][columnIndex].ToString();
                        }
                        rowPivotIndex++;
                    }
                }
            }
            return pivot;
        }

        #endregion Public Methods
    }
}
