/*
 * Runs a query on a connection that the caller owns and copies the whole result into a DataTable
 * before returning. Each DBParameter is bound as @Name. ExecuteDataSet goes through the same path
 * and wraps the single table in a DataSet. The connection is opened only when it arrives closed,
 * and is closed again afterwards, so a caller that opens it first keeps it open across calls.
 */
using System;
using System.Data;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// Runs SQL over the ADO.NET connection that its caller hands it
    /// </summary>
    public class DataLib
    {
        /// <summary>
        /// Connection variable object
        /// </summary>
        IDbConnection dbConnection = null;

        public DataLib(IDbConnection connection)
        {
            this.dbConnection = connection;
        }

        /// <summary>
        /// Runs the query with its parameters bound as @Name and returns its rows
        /// </summary>
        public DataTable ExecuteDataTable(string commandText, DBParameters parameters)
        {
            DataTable dataTable = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            // Records whether this call opened the connection. The finally block then closes only
            // a connection it opened and leaves an already-open one as it found it.
            bool opened = false;
            try
            {
                if (this.dbConnection.State != ConnectionState.Open)
                {
                    this.dbConnection.Open();
                    opened = true;
                }
                dbCommand = this.dbConnection.CreateCommand();
                dbCommand.CommandText = commandText;
                if (parameters != null)
                {
                    foreach (DBParameter parameter in parameters)
                    {
                        IDbDataParameter dbParameter = dbCommand.CreateParameter();
                        dbParameter.ParameterName = "@" + parameter.Name;
                        // A null Value is bound as DBNull.Value, the ADO.NET form of SQL NULL.
                        dbParameter.Value = parameter.Value ?? DBNull.Value;
                        dbCommand.Parameters.Add(dbParameter);
                    }
                }

                dataTable = new DataTable();
                dataReader = dbCommand.ExecuteReader();
                for (int i = 0; i < dataReader.FieldCount; i++)
                {
                    // Column names and types come from the reader. A result with two columns of
                    // the same name fails here, because DataTable rejects a repeated name.
                    dataTable.Columns.Add(dataReader.GetName(i), dataReader.GetFieldType(i));
                }
                // One buffer serves every row. Rows.Add builds a new row from the array's current
                // values, so the next GetValues does not change rows already added.
                object[] values = new object[dataReader.FieldCount];
                while (dataReader.Read())
                {
                    dataReader.GetValues(values);
                    dataTable.Rows.Add(values);
                }
                return dataTable;
            }
            catch
            {
                throw;
            }
            finally
            {
                // The reader and command are disposed even when execution throws.
                if (dataReader != null)
                {
                    dataReader.Dispose();
                }
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (opened)
                {
                    this.dbConnection.Close();
                }
            }
        }

        /// <summary>
        /// Runs the query as ExecuteDataTable does and returns its rows in a DataSet
        /// </summary>
        public DataSet ExecuteDataSet(string commandText, DBParameters parameters)
        {
            DataSet dataSet = new DataSet();
            // The DataSet always holds exactly one table, at index 0.
            dataSet.Tables.Add(ExecuteDataTable(commandText, parameters));
            return dataSet;
        }
    }
}
