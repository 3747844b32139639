// Uses the lookup business logic as the application's screens do, on the SQL Server stand-in
// over an in-memory database made from src/LookUpSchema.sql and SampleData.sql.
using System;
using System.Data;
using System.IO;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Bralerio.Stubs;

SqlServerConnection connection = new SqlServerConnection("Data Source=:memory:");
// The connection is opened here and left open. An SQLite in-memory database exists only while its
// connection is open, and DataLib does not close a connection that was already open.
connection.Open();
using (IDbCommand command = connection.CreateCommand())
{
    command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "LookUpSchema.sql"))
        + File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "SampleData.sql"));
    command.ExecuteNonQuery();
}
DataLib dataLib = new DataLib(connection);
LookUpBL lookUpBL = new LookUpBL(dataLib);

Print("Financial years", lookUpBL.LookUpData(MFLookUpType.FinancialYear));
Print("AMCs", lookUpBL.LookUpData(MFLookUpType.AMC));

DBParameters parameters = new DBParameters();
// DataLib binds this as @AMCID, the name the FundByAMC query reads.
parameters.Add(new DBParameter("AMCID", 1));
Print("Funds of AMC 1", lookUpBL.LookUpData(MFLookUpType.FundByAMC, parameters));

// LookUpPageData returns a DataSet whose single table holds the filtered rows.
Print("Funds whose name starts with Alpha", lookUpBL.LookUpPageData(MFLookUpType.Fund, new DBParameters(),
    Filter("LookUpDescription", FilterOperator.StartsWith, "Alpha")).Tables[0]);
Print("Magic plan 1", lookUpBL.GetMagicPlan("1"));

// LookUpBLMI takes its data library through a property, and lookups made before it is set fail.
LookUpBLMI lookUpBLMI = new LookUpBLMI { DataLibrary = dataLib };
Print("Insurers named like Life", lookUpBLMI.LookUpPageData(MILookUpType.Insurer, new DBParameters(),
    Filter("LookupDescription", FilterOperator.Contains, "Life")).Tables[0]);

// Builds a one-row filter table whose value is text. The column name is the lookup's result alias
// as its query spells it, such as LookUpDescription for funds or LookupDescription for insurers.
static DataTable Filter(string columnName, FilterOperator filterOperator, string value)
{
    DataTable filterTable = new DataTable();
    filterTable.Columns.Add("ColumnDBName", typeof(string));
    filterTable.Columns.Add("OperatorValue", typeof(FilterOperator));
    filterTable.Columns.Add("DataType", typeof(string));
    filterTable.Columns.Add("Value", typeof(string));
    filterTable.Rows.Add(columnName, filterOperator, "System.String", value);
    return filterTable;
}

static void Print(string title, DataTable dataTable)
{
    Console.WriteLine(title + ":");
    foreach (DataRow dataRow in dataTable.Rows)
    {
        // ItemArray gives DBNull for NULL cells, which prints as an empty cell.
        Console.WriteLine("  " + string.Join(" | ", dataRow.ItemArray));
    }
}
