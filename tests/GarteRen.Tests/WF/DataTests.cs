/*
 * Checks the extension helpers on DataRow and DataTable and the Sql type helpers. DataRow reads
 * are typed with conversion and DBNull handling, sums skip nulls and let overflow through, and
 * pivoting turns columns into rows. Sql* values, DbType values and SQL type names map to SqlDbType
 * and SqlMetaData. Row builds the single row the read test works on, and Names lists a table's
 * column names in order for exact comparisons.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using GarteRen.WF.Data;
using GarteRen.WF.SqlServer.Server;
using Xunit;

namespace GarteRen.Tests.WF
{
    // The SqlMetaData and Sql* type helpers, and the DataTable and DataRow helpers.
    public class DataTests
    {
        /// <summary>
        /// GetValue&lt;Colour&gt; on "green" must give Green, so enum reads match the name without
        /// regard to case.
        /// </summary>
        private enum Colour { Red, Green }

        /// <summary>
        /// One row: 42 in an int column, "green" as text, DBNull in an int column and 12.5 in a
        /// decimal column.
        /// </summary>
        private static DataRow Row()
        {
            var table = new DataTable();
            table.Columns.Add("Int", typeof(int));
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Null", typeof(int));
            table.Columns.Add("Dec", typeof(decimal));
            // Rows.Add with values returns the row it created, so the caller gets a row attached
            // to a table.
            return table.Rows.Add(42, "green", DBNull.Value, 12.5m);
        }

        [Fact]
        public void DataRow_TypedReads_ConvertAndTreatDBNull()
        {
            DataRow row = Row();
            Assert.Equal(42, row.GetValue<int>("Int"));
            // An int cell widens to long.
            Assert.Equal(42L, row.GetValue<long>("Int"));
            // Integer conversion rounds to even.
            Assert.Equal(12, row.GetValue<int>("Dec"));
            Assert.Equal(Colour.Green, row.GetValue<Colour>("Text"));
            // For nullable targets DBNull gives null, and a value is wrapped as it is.
            Assert.Null(row.GetValue<int?>("Null"));
            Assert.Equal(42, row.GetValue<int?>("Int"));
            Assert.Equal(new SqlInt32(42), row.GetValue<SqlInt32>("Int"));
            Assert.Equal(new SqlString("green"), row.GetValue<SqlString>("Text"));
            // For Sql* targets DBNull becomes that type's Null value, not an exception.
            Assert.True(row.GetValue<SqlInt32>("Null").IsNull);
            // Text reads as a string, and a null cell as null.
            Assert.Equal("42", row.GetValue<string>("Int"));
            Assert.Null(row.GetValue<string>("Null"));
            // DBNull cannot become an int: the throwing form throws, the out form answers false.
            Assert.Throws<InvalidCastException>(() => row.GetValue<int>("Null"));
            int value;
            Assert.False(row.GetValue<int>("Null", out value));
            // On failure the out value is left at the type's default, 0 here.
            Assert.Equal(0, value);
            // A missing column also answers false instead of throwing.
            Assert.False(row.GetValue<int>("NoColumn", out value));
            Assert.True(row.GetValue<int>("Int", out value));
            Assert.Equal(42, value);
        }

        [Fact]
        public void DataTable_SumsSkipNulls_OverflowReachesTheCaller()
        {
            var table = new DataTable();
            // An object column mixes a decimal, DBNull and a numeric string, so the sum must
            // convert each value.
            table.Columns.Add("N", typeof(object));
            table.Rows.Add(1.5m);
            table.Rows.Add(DBNull.Value);
            table.Rows.Add("2");
            decimal dec;
            Assert.True(table.Sum("N", out dec));
            // 1.5 plus "2" converted gives 3.5, and the DBNull row adds nothing.
            Assert.Equal(3.5m, dec);
            double dbl;
            Assert.True(table.Sum("N", out dbl));
            Assert.Equal(3.5, dbl);
            // Types without a Sum, and missing columns, give false.
            byte b;
            Assert.False(table.Sum("N", out b));
            Assert.False(table.Sum("Missing", out dec));
            // -1 cannot convert to uint, and the resulting OverflowException is not turned into
            // false.
            table.Rows.Add(-1);
            uint u;
            Assert.Throws<OverflowException>(() => table.Sum("N", out u));
            // The test expects short.MaxValue as the maximum length of this object column.
            Assert.Equal(short.MaxValue, table.GetColumnMaxLength("N"));
        }

        [Fact]
        public void DataTable_SumPastTheTypeRange_Overflows()
        {
            var table = new DataTable();
            table.Columns.Add("N", typeof(int));
            table.Rows.Add(int.MaxValue);
            // int.MaxValue plus 1 cannot be held in an int, so the sum throws instead of wrapping
            // to a negative value.
            table.Rows.Add(1);
            int sum;
            Assert.Throws<OverflowException>(() => table.Sum("N", out sum));
        }

        [Fact]
        public void DataTable_CreatePivot_OfTheSignificantColumnAlone_HasNoRows()
        {
            var table = new DataTable("T");
            DataColumn name = table.Columns.Add("Name", typeof(string));
            table.Rows.Add("A");

            // The result has Name plus one column per source row, here "A"; with no other source
            // columns there is nothing to turn into rows.
            DataTable pivot = table.CreatePivot(name, true);
            Assert.Equal(new[] { "Name", "A" }, Names(pivot));
            Assert.Equal(0, pivot.Rows.Count);
        }

        [Fact]
        public void DataTable_CreatePivot_TurnsColumnsIntoRows()
        {
            var table = new DataTable("T");
            DataColumn name = table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Q1", typeof(int));
            table.Columns.Add("Q2", typeof(int));
            table.Columns.Add("Hidden", typeof(int));
            table.Rows.Add("A", 1, 2, 9);
            table.Rows.Add("A", 3, 4, 9);
            // Hidden columns are left out of the pivot.
            table.Columns.Hide(new[] { "Hidden" });

            DataTable pivot = table.CreatePivot(name, true);
            // The second row also has name "A", so its column is renamed "A1".
            Assert.Equal(new[] { "Name", "A", "A1" }, Names(pivot));
            Assert.Equal(typeof(int), pivot.Columns["A"].DataType);
            Assert.Equal(2, pivot.Rows.Count);
            // Each remaining column becomes a row: its name, then the value from each source row,
            // here Q1 holding 1 and 3.
            Assert.Equal(new object[] { "Q1", 1, 3 }, pivot.Rows[0].ItemArray);
            Assert.Equal(new object[] { "Q2", 2, 4 }, pivot.Rows[1].ItemArray);

            // Shown again, the column joins; mixed types turn every value into text.
            table.Columns.Show();
            // Note holds DBNull for both existing rows.
            table.Columns.Add("Note", typeof(string));
            pivot = table.CreatePivot(name, true);
            // Q1, Q2, Hidden and Note give four rows; int and string values together make the
            // pivot columns string, so Hidden's 9 reads "9".
            Assert.Equal(4, pivot.Rows.Count);
            Assert.Equal(typeof(string), pivot.Columns["A"].DataType);
            Assert.Equal("9", pivot.Rows[2]["A"]);
        }

        [Fact]
        public void SqlTypes_DbTypeSuggestionsNullsAndMetaData()
        {
            Assert.Equal(SqlDbType.Binary, SqlTypesEx.GetSqlDbType(new SqlBinary(new byte[1]), SqlDbTypesSuggest.None));
            // A suggestion changes the result only when it fits the value's type: Image applies to
            // binary here but not to a string below.
            Assert.Equal(SqlDbType.Image, SqlTypesEx.GetSqlDbType(new SqlBinary(new byte[1]), SqlDbTypesSuggest.Image));
            Assert.Equal(SqlDbType.SmallMoney, SqlTypesEx.GetSqlDbType(new SqlMoney(1), SqlDbTypesSuggest.SmallMoney));
            // With an Image suggestion a string still maps to NVarChar, while the VarChar
            // suggestion is taken.
            Assert.Equal(SqlDbType.NVarChar, SqlTypesEx.GetSqlDbType(new SqlString("x"), SqlDbTypesSuggest.Image));
            Assert.Equal(SqlDbType.VarChar, SqlTypesEx.GetSqlDbType(new SqlString("x"), SqlDbTypesSuggest.VarChar));
            Assert.Equal(SqlDbType.Int, SqlTypesEx.GetSqlDbType(new SqlInt32(1), SqlDbTypesSuggest.None));
            // GetNull returns the Null value of the type it is given.
            Assert.True(SqlTypesEx.GetNull(new SqlInt32(5)).IsNull);
            // For an array of SqlChars the result is a Null SqlChars.
            Assert.True(Assert.IsType<SqlChars>(SqlTypesEx.GetNull(new[] { new SqlChars("x") })).IsNull);
            Assert.IsType<SqlGuid>(SqlTypesEx.GetNull<SqlGuid>());
            // A plain CLR type such as int gives null.
            Assert.Null(SqlTypesEx.GetNull<int>());

            Assert.Equal(SqlDbType.Int, SqlMetaDataEx.GetFromSqlTypeName("int").SqlDbType);
            Assert.Equal(SqlDbType.UniqueIdentifier, SqlMetaDataEx.GetFromDbType(DbType.Guid).SqlDbType);
            // An unknown type name gives null rather than throwing.
            Assert.Null(SqlMetaDataEx.GetFromSqlTypeName("no type"));
        }

        private static string[] Names(DataTable table)
        {
            var names = new string[table.Columns.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = table.Columns[i].ColumnName;
            return names;
        }
    }
}
