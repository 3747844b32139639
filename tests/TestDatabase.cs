/*
 * Provides the test fixtures. Open builds a new in-memory database from the schema and sample-data
 * scripts and returns a DataLib over its open connection. Filters builds filter-condition tables,
 * and Column reads one result column as strings to compare with an expected array.
 */
using System;
using System.Data;
using System.IO;
using Bralerio.Shared.DataAccess;
using Bralerio.Stubs;

namespace Bralerio.Tests
{
    /// <summary>
    /// A fresh in-memory database on the SQL Server stand-in, with the schema and the sample rows
    /// </summary>
    static class TestDatabase
    {
        public static DataLib Open()
        {
            // The connection stays open after Open returns. The in-memory database lives only as
            // long as the connection is open, and DataLib does not close a connection it did not
            // open.
            SqlServerConnection connection = new SqlServerConnection("Data Source=:memory:");
            connection.Open();
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "LookUpSchema.sql"))
                    + File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "SampleData.sql"));
                command.ExecuteNonQuery();
            }
            return new DataLib(connection);
        }

        /// <summary>
        /// A filter-condition table: each four cells are ColumnDBName, OperatorValue, DataType and Value
        /// </summary>
        public static DataTable Filters(params object[] cells)
        {
            DataTable filterTable = new DataTable();
            filterTable.Columns.Add("ColumnDBName", typeof(string));
            // OperatorValue and Value are typed object, so tests can pass an int or a DateTime as
            // well as text.
            filterTable.Columns.Add("OperatorValue", typeof(object));
            filterTable.Columns.Add("DataType", typeof(string));
            filterTable.Columns.Add("Value", typeof(object));
            // The cells are read in groups of four, and a count that is not a multiple of four
            // throws IndexOutOfRangeException.
            for (int i = 0; i < cells.Length; i += 4)
            {
                filterTable.Rows.Add(cells[i], cells[i + 1], cells[i + 2], cells[i + 3]);
            }
            return filterTable;
        }

        public static string[] Column(DataTable dataTable, string columnName)
        {
            string[] values = new string[dataTable.Rows.Count];
            for (int i = 0; i < values.Length; i++)
            {
                // Concatenating with an empty string turns DBNull into an empty string, so blank
                // and null cells compare the same.
                values[i] = "" + dataTable.Rows[i][columnName];
            }
            return values;
        }
    }
}
