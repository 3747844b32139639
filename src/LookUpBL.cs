/*
 * Serves lookup lists to callers. The financial-year list is built in memory, and every other
 * lookup goes through a data-access object that a factory creates fresh on each call from the
 * stored DataLib. For paged lookups, the caller's filter rows (column name, operator, data type,
 * value) are first renamed in place to database column expressions chosen by lookup type. They are
 * then turned into one predicate string, which is ANDed onto any existing "Where" parameter before
 * the parameters go to the data layer. The predicate is built by string concatenation with
 * doubled-quote delimiters, and every catch block rethrows the exception unchanged.
 */
using System;
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold;
using Bralerio.Shared.VMGold.MF;
using EXCEPTION = Bralerio.AppServices.Exception;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{	
	/// <summary>
	/// The only state is the DataLib passed to the constructor; no data-access object is kept
	/// between calls, so each public method builds its own through CreateDALInstance.
	/// </summary>
	public class LookUpBL
	{
        /// <summary>
        /// DataLibrary variable object
        /// </summary>
         DataLib dataLibrary = null;
        /// <summary>
        /// Creates the business object over the given data library
        /// </summary>
        /// <param name="dataLib"></param>
        public LookUpBL(DataLib dataLib)
        {
            // Stored as given and handed to LookUpDALFactory on every call that reaches the data
            // layer.
            this.dataLibrary = dataLib;
        }

		public DataTable LookUpData(MFLookUpType lookUpType)
		{
			DataTable dataTable=null;
            ILookUpDAL iLookUpDAL = null;
			try
			{
                // The financial-year list never touches the data layer: GetFinancialYear computes
                // it from the current date, so no DAL instance is created for this type.
                if (lookUpType == MFLookUpType.FinancialYear)
                {
                    return GetFinancialYear();
                }

                // All other lookup types are resolved by the data layer, using a new DAL built for
                // this call from the stored DataLib.
                iLookUpDAL = CreateDALInstance();

                dataTable=iLookUpDAL.LookUpData(lookUpType);
                return dataTable;
			}
			catch
			{
				// Rethrows with the original stack trace; the finally block only drops the local
				// reference.
				throw;
			}
            finally
            {
                iLookUpDAL = null;
            }
		}


		/// <summary>
		/// Parameterised variant with no special case for FinancialYear, so that type goes straight
		/// to the DAL along with the caller's parameters.
		/// </summary>
		public DataTable LookUpData(MFLookUpType lookUpType, DBParameters parameters)
		{
			DataTable dataTable=null;			
            ILookUpDAL iLookUpDAL = null;
			try
			{
				iLookUpDAL = CreateDALInstance();
				dataTable=iLookUpDAL.LookUpData(lookUpType,parameters);
				return dataTable;
			}
			catch
			{
				throw;
			}
            finally
            {
                iLookUpDAL = null;
            }
		}

		/// <summary>
		/// Returns one page of lookup rows after merging the caller's filter rows into the "Where"
		/// parameter. Both the caller's DBParameters object and the filter table are changed in
		/// place: the Where value is overwritten or added, and filter column names are renamed.
		/// parameters must be non-null unless the type is MagicPlan, because Item("Where") is read
		/// on it directly.
		/// </summary>
		public DataSet LookUpPageData(MFLookUpType lookUpType,DBParameters parameters, DataTable filterConditionTable)
		{
			DataSet dataSet=null;
            ILookUpDAL iLookUpDAL = null;
            string oldString="";
            string newString="";
            
            try
			{
                // For MagicPlan the caller's parameters are dropped and replaced by an empty set,
                // so the Where sent to the DAL holds only the clause built from
                // filterConditionTable, or an empty string.
                if (lookUpType == MFLookUpType.MagicPlan)
                {
                    parameters = new DBParameters();
                }
                iLookUpDAL = CreateDALInstance();

                // An existing Where value becomes the left side of the combined predicate;
                // concatenating it onto "" turns a null value into an empty string.
                if (parameters.Item("Where") != null)
                {
                    oldString = "" + parameters.Item("Where").Value;
                }
                
                newString = CreateWhereClause(lookUpType, filterConditionTable);
                // Example: old "A.X = 1" with new "( B.Y = ''2'' )" gives "A.X = 1 AND ( B.Y =
                // ''2'' )". Old only keeps the old text, new only is used unchanged, and neither
                // leaves an empty string.
                if (oldString != "" && newString != "")
                {
                    newString = oldString + " AND " + newString;
                }
                else if (oldString != "" && newString == "")
                {
                    newString = oldString;
                }

                // After this step the Where parameter is always present, holding an empty string
                // when no condition applies.
                if (parameters.Item("Where") != null)
                {
                    parameters.Item("Where").Value = newString;
                }
                else
                {
                    parameters.Add(new DBParameter("Where", newString));
                }
                
                dataSet = iLookUpDAL.LookUpPageData(lookUpType,parameters);
				return dataSet;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Method to Create DAL Instance
        /// </summary>
        /// <returns></returns>
        private ILookUpDAL CreateDALInstance()
        {
            LookUpDALFactory factory = null;
            try
            {
                // A new factory and a new DAL are created on every call and nothing is cached, so
                // each call works against a DAL built from the current dataLibrary.
                factory = new LookUpDALFactory(this.dataLibrary);
                return factory.GetLookUpDAL();
            }
            catch
            {
                throw;
            }
            finally
            {
                factory = null;
            }
        }

        /// <summary>
        /// Builds ten financial years, newest first, ending with the one that contains today, each
        /// running from April to March. FinancialYear is the start year, a dash and the last two
        /// digits of the end year; StartDate is "1/Apr/start" and EndDate is "31/Mar/end".
        /// </summary>
        private DataTable GetFinancialYear()
        {
           
                DataTable valuesTable = null;
                string stFinancialYear = "";
                string stStDate = "";
                string stEndDate = "";

                try
                {
                    DateTime orgDate = System.DateTime.Today;
                    valuesTable = new DataTable();
                    // All three columns are strings; the dates are literal text in d/MMM/yyyy
                    // style and do not depend on culture.
                    valuesTable.Columns.Add("FinancialYear", typeof(string));
                    valuesTable.Columns.Add("StartDate", typeof(string));
                    valuesTable.Columns.Add("EndDate", typeof(string));

                    int intFYear;
                    int intTYear;
                   
                    // Month > 3 means April or later, so the current calendar year starts the
                    // current financial year. Example: in May of year Y the first row covers Y to
                    // Y+1, while in February of year Y it covers Y-1 to Y.
                    if (orgDate.Month > 3)
                    {
                        intFYear = System.DateTime.Now.Year;
                        intTYear = intFYear + 1;

                        // The start and end years step down together, giving ten consecutive years
                        // in descending order.
                        for (int i = 0; i <= 9; i++)
                        {
                            stStDate = "1/Apr/" + intFYear.ToString();
                            stEndDate = "31/Mar/" + intTYear.ToString();
                            // Substring(2) drops the first two characters of a four-digit year, so
                            // start 1999 and end 2000 give "1999-00".
                            stFinancialYear = intFYear.ToString().Trim() + "-" + intTYear.ToString().Substring(2).Trim();
                            valuesTable.Rows.Add(new object[] { stFinancialYear, stStDate, stEndDate });
                            intFYear = intFYear - 1;
                            intTYear = intTYear - 1;
                        }
                    }
                    else
                    {
                        // From January to March the financial year began in the previous calendar
                        // year, so the current year is the end year.
                        intTYear = System.DateTime.Now.Year;
                        intFYear = intTYear - 1;

                        for (int i = 0; i <= 9; i++)
                        {
                            stStDate = "1/Apr/" + intFYear.ToString();
                            stEndDate = "31/Mar/" + intTYear.ToString();
                            stFinancialYear = intFYear.ToString().Trim() + "-" + intTYear.ToString().Substring(2).Trim();
                            valuesTable.Rows.Add(new object[] { stFinancialYear, stStDate, stEndDate });
                            intTYear = intTYear - 1;
                            intFYear = intFYear - 1;
                        }
                    }
                }
                catch
                {
                    throw;
                }
                return valuesTable;
           
        }

        /// <summary>
        /// Method to Create Where Clause
        /// </summary>
        /// <returns></returns>
        private string CreateWhereClause(MFLookUpType lookUpType, DataTable filterTable)
        {
            // Returns an empty string when filterTable is null. Otherwise each row's ColumnDBName
            // is first rewritten for the lookup type, in place on the caller's table, and the rows
            // are then converted by GetWhereClause. Lookup types with no case here keep the names
            // as supplied.
            string newString="";
            try
            {
                if (filterTable != null)
                {
                    // Renaming must run before GetWhereClause, because GetRequiredString reads
                    // ColumnDBName to build each condition.
                    switch (lookUpType)
                    {
                        case MFLookUpType.Folio:
                            ChangeFolioColumnName(filterTable);
                            break;

                        case MFLookUpType.Fund:
                            ChangeFundColumnName(filterTable);
                            break;

                        case MFLookUpType.Distributor:
                            ChangeDistributorColumnName(filterTable);
                            break;

                        case MFLookUpType.SalesChannel:
                            ChangeSalesChannelColumnName(filterTable);
                            break;

                        case MFLookUpType.PrincipalBroker:
                            ChangePrincipalBrokerColumnName(filterTable);
                            break;

                        case MFLookUpType.AMC:
                            ChangeAMCColumnName(filterTable);
                            break;

                        case MFLookUpType.IncentiveScheme:
                            ChangeIncentiveSchemeColumnName(filterTable);
                            break;

                        case MFLookUpType.FundClass:
                            ChangeFundClassColumnName(filterTable);
                            break;
                        case MFLookUpType.FolioByAMC:
                            ChangeFolioOfAMCColumnName(filterTable);
                            break;
                        case MFLookUpType.FundByAMC:
                            ChangeFundOfAMCColumnName(filterTable);
                            break;
                        case MFLookUpType.BranchOfPrincipalBroker:
                            ChangeBranOfPrinBrokColumnName(filterTable);
                            break;
                        case MFLookUpType.FundOfFolio:
                            ChangeFundOfFolioColumnName(filterTable);
                            break;
                        case MFLookUpType.BranchOfRegistrar:
                            ChangeBranOfRegistrarColumnName(filterTable);
                            break;

                        case MFLookUpType.BranchOfAMC:
                            ChangeBranOfAMCColumnName(filterTable);
                            break;
                        case MFLookUpType.REIncentivesPayableScheme:
                            ChangeREIncentivesPayableSchemeColumnName(filterTable);
                            break;
                    }
                    // A table with no rows yields an empty string, which LookUpPageData treats as
                    // no new condition.
                    newString=GetWhereClause(filterTable);
                   
                }
                return newString;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to Get Where Clause
        /// </summary>
        /// <returns></returns>
        private string GetWhereClause(DataTable filterTable)
        {
            // Builds one condition per filter row and joins them with " AND ", with no separator
            // after the last row.
            string stWhereClause = "";
            string stRequiredStr = "";
            DataRow filterRow = null;
            try
            {
                FilterOperator filterOperator;
                for (int i = 0; i < filterTable.Rows.Count; i++)
                {
                    filterRow = filterTable.Rows[i];
                    // This is an unboxing cast, so OperatorValue must hold the enum or its
                    // underlying integer type; any other stored type throws InvalidCastException.
                    filterOperator = (FilterOperator)filterRow["OperatorValue"];

                    // StartsWith, EndsWith and Contains all map to LIKE; GetRequiredString adds
                    // the wildcard placement that tells them apart.
                    switch (filterOperator)
                    {
                        case FilterOperator.Equal:
                            stRequiredStr = GetRequiredString(filterRow, " = ");
                            break;
                        case FilterOperator.NotEqual:
                            stRequiredStr = GetRequiredString(filterRow, " <> ");
                            break;
                        case FilterOperator.GreaterThan:
                            stRequiredStr = GetRequiredString(filterRow, " > ");
                            break;
                        case FilterOperator.LessThan:
                            stRequiredStr = GetRequiredString(filterRow, " < ");
                            break;
                        case FilterOperator.GreaterThanEqualTo:
                            stRequiredStr = GetRequiredString(filterRow, " >= ");
                            break;
                        case FilterOperator.LessThanEqualTo:
                            stRequiredStr = GetRequiredString(filterRow, " <= ");
                            break;
                        case FilterOperator.StartsWith:
                            stRequiredStr = GetRequiredString(filterRow, " LIKE ");
                            break;
                        case FilterOperator.EndsWith:
                            stRequiredStr = GetRequiredString(filterRow, " LIKE ");
                            break;
                        case FilterOperator.Contains:
                            stRequiredStr = GetRequiredString(filterRow, " LIKE ");
                            break;
                    }
                    // Example: rows giving "( A = ''1'' )" and "( B LIKE ''x%'' )" produce "( A =
                    // ''1'' ) AND ( B LIKE ''x%'' )".
                    if (i != filterTable.Rows.Count - 1)
                    {
                        stWhereClause = stWhereClause + stRequiredStr + " AND ";
                    }
                    else
                        stWhereClause = stWhereClause + stRequiredStr;

                }
                return stWhereClause;
            }
            catch
            {
                throw;
            }
            finally
            {
                filterRow = null;
            }
        }

        /// <summary>
        /// Method to Get Required string
        /// </summary>
        /// <returns></returns>
        private string GetRequiredString(DataRow filterCriteriaRow, string operatorString)
        {
            // Turns one filter row into a condition string. Literals are delimited by two single
            // quotes, and each quote inside the value becomes four, so the result has the form of
            // text embedded inside a quoted SQL string, where each pair stands for one quote. The
            // DataType text decides the shape: dates and strings go through
            // GetMultipleValuesString, and other types give one plain comparison.
            string stDataType = "";
            string stDataValue = "";
            string stRequiredstring = "";
            System.DateTime dtTemp;
            try
            {
                stDataType = filterCriteriaRow["DataType"].ToString().Trim();
                // The value is trimmed before quotes are replaced; for example AB'C becomes
                // AB''''C.
                stDataValue = filterCriteriaRow["Value"].ToString().Trim().Replace("'", "''''");
                FilterOperator filterOperator = (FilterOperator)filterCriteriaRow["OperatorValue"];

                // The column expression followed by the operator text, for example "DistName LIKE
                // ".
                stRequiredstring = filterCriteriaRow["ColumnDBName"].ToString().Trim() + operatorString;

                switch (stDataType)
                {

                    // The value must parse as a date under the current culture, or
                    // Convert.ToDateTime throws FormatException, which propagates (an empty value
                    // included). The date is rewritten as dd/MMM/yyyy and quoted, with no LIKE
                    // wildcards even for StartsWith, EndsWith or Contains.
                    case "System.DateTime":
                        dtTemp = System.Convert.ToDateTime(stDataValue);
                        return GetMultipleValuesString(stRequiredstring,"''" , dtTemp.ToString("dd/MMM/yyyy"), "''");

                    // For strings only Contains is finished here, as ''%part%'' for each
                    // comma-separated part; other operators fall through to the checks below.
                    case "System.String":
                        if (filterOperator == FilterOperator.Contains)
                        {
                            return GetMultipleValuesString(stRequiredstring,  "''%", stDataValue, "%''");
                        }
                        break;

                    // Any other data type, including an unknown name, gives one quoted comparison
                    // with no comma splitting, no wildcards and no parentheses, for example "Amt >
                    // ''5''".
                    default:
                        return stRequiredstring + "''" + stDataValue + "''";

                }

                // Only string values reach this point, so StartsWith and EndsWith wildcards apply
                // to string columns alone.
                if (filterOperator == FilterOperator.StartsWith)
                {
                    return GetMultipleValuesString(stRequiredstring, "''", stDataValue, "%''");
                }
                if (filterOperator == FilterOperator.EndsWith)
                {
                    return GetMultipleValuesString(stRequiredstring, "''%", stDataValue, "''");
                }
                // A blank value with Equal matches both empty strings and NULLs, for example
                // "(GrouCode = '''' OR GrouCode IS NULL ) ". A blank value with any other operator
                // still goes through GetMultipleValuesString.
                if (stDataValue == "" && filterOperator == FilterOperator.Equal)  //Blank-''   --Blanks - ''
                {
                    return "(" + filterCriteriaRow["ColumnDBName"].ToString().Trim() + " = '''' OR " + filterCriteriaRow["ColumnDBName"].ToString().Trim() + " IS NULL ) ";
                }
                // The remaining string operators quote each comma-separated part, so Equal with
                // "A,B" gives "( Col = ''A'' OR Col = ''B'' )".
                return GetMultipleValuesString(stRequiredstring, "''", stDataValue, "''");
            }
            catch
            {
                throw;
            }
           
        } 

        /// <summary>
        /// Method to Get Change FolioColumnName
        /// </summary>
        /// <param name="filterTable"></param>
        private void ChangeFolioColumnName(DataTable filterTable)
        {
            string grpColumnName="";
            try
            {
                // Rewrites each ColumnDBName to an alias-prefixed column such as B.FoliNumb.
                // Matching is exact and case-sensitive, so only "LookUpId" spelled with a
                // lower-case d is mapped here, and names that match no case are left as they are.
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                          case "FolioNumber":
                            filterRow["ColumnDBName"] = "B.FoliNumb"; //change the columnname to table1.columname
                            break;

                        case "AMC":
                            filterRow["ColumnDBName"] = "D.AMCShorName";
                            break;

                        case "Fund":
                            filterRow["ColumnDBName"] = "E.FundShorName";
                            break;

                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "C.ShorName";
                            break;

                        case "GrouCode":
                            filterRow["ColumnDBName"] = "C.GrouCode";
                            break;
                        case "AMCFundName":
                            filterRow["ColumnDBName"] = "E.FundFullName";
                            break;
                        case "LookUpId":
                            filterRow["ColumnDBName"] = "A.FoliID";
                            break;
                        case "GrouID":
                            filterRow["ColumnDBName"] = "C.GrouID";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void ChangeAMCColumnName(DataTable filterTable)
        {
            // Only the generic LookUpDescription and LookUpID names are mapped, to unprefixed
            // columns; any other name passes through.
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "AMCShorName"; //change the columnname to table1.columname
                            break;
                        case "LookUpID":
                            filterRow["ColumnDBName"] = "AMCID";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void ChangeIncentiveSchemeColumnName(DataTable filterTable)
        {
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "ScheTitl"; //change the columnname to table1.columname
                            break;
                        case "LookUpID":
                            filterRow["ColumnDBName"] = "InceID";
                            break;
                        // Date columns are wrapped in a SQL Server expression that converts to
                        // float, floors the value and converts back, which drops the time of day,
                        // so a date filter written as dd/MMM/yyyy compares against whole days.
                        case "StarDate":
                            filterRow["ColumnDBName"] = "CONVERT(DATETIME, FLOOR(CONVERT(FLOAT,StarDate)))";
                            break;
                        case "EndDate":
                            filterRow["ColumnDBName"] = "CONVERT(DATETIME, FLOOR(CONVERT(FLOAT,EndDate)))";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void ChangeFundClassColumnName(DataTable filterTable)
        {
            // Maps the generic description and ID names to their columns; the other listed cases
            // write back the same name, and unlisted names pass through.
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "FundClasDesc"; //change the columnname to table1.columname
                            break;
                        case "LookUpID":
                            filterRow["ColumnDBName"] = "FundClasID";
                            break;
                        case "FundCateDesc":
                            filterRow["ColumnDBName"] = "FundCateDesc";
                            break;
                        case "FundSubCateDesc":
                            filterRow["ColumnDBName"] = "FundSubCateDesc";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void ChangeFundColumnName(DataTable filterTable)
        {
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpDescription":
                            // The target name is bracketed because it contains spaces. "Fund Type"
                            // and "Fund Class" are incoming names with spaces that map to plain
                            // columns.
                            filterRow["ColumnDBName"] = "[Fund Short Name]"; //change the columnname to table1.columname
                            break;
                        case "LookUpID":
                            filterRow["ColumnDBName"] = "FundID";
                            break;
                        case "Fund Type":
                            filterRow["ColumnDBName"] = "Type";
                            break;
                        case "Fund Class":
                            filterRow["ColumnDBName"] = "Class";
                            break;     
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void ChangeDistributorColumnName(DataTable filterTable)
        {
            // Besides the generic ID and description, "ARNNumber" is shortened to "ARN"; other
            // names pass through.
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "DistName"; //change the columnname to table1.columname
                            break;
                        case "LookUpID":
                            filterRow["ColumnDBName"] = "DistID";
                            break;
                        case "ARNNumber":
                            filterRow["ColumnDBName"] = "ARN";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void ChangeSalesChannelColumnName(DataTable filterTable)
        {
            // Maps the generic ID and description, and ChanCode keeps its name.
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "ChanName"; //change the columnname to table1.columname
                            break;
                        case "LookUpID":
                            filterRow["ColumnDBName"] = "SaleChanID";
                            break;
                        case "ChanCode":
                            filterRow["ColumnDBName"] = "ChanCode";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void ChangePrincipalBrokerColumnName(DataTable filterTable)
        {
            // Only the generic ID and description are mapped; other names pass through.
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "PrinBrokName"; //change the columnname to table1.columname
                            break;

                        case "LookUpID":
                            filterRow["ColumnDBName"] = "PrinBrokID";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to Get Change Folio OF AMC Column Name
        /// </summary>
        /// <param name="filterTable"></param>
        private void ChangeFolioOfAMCColumnName(DataTable filterTable)
        {
            // The incoming names are already column names and only gain an alias prefix: A. for
            // FoliID and FoliNumb, and B. for the others. There is no generic LookUpID or
            // LookUpDescription mapping for this type.
            string grpColumnName = "";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName = filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "FoliID":
                            filterRow["ColumnDBName"] = "A.FoliID"; //change the columnname to table1.columname
                            break;
                        case "FoliNumb":
                            filterRow["ColumnDBName"] = "A.FoliNumb";
                            break;
                        case "GrouCode":
                            filterRow["ColumnDBName"] = "B.GrouCode";
                            break;
                        case "GrouName":
                            filterRow["ColumnDBName"] = "B.GrouName";
                            break;
                        case "ShorName":
                            filterRow["ColumnDBName"] = "B.ShorName";
                            break;

        }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to Get Change Fund OF AMC Column Name
        /// </summary>
        /// <param name="filterTable"></param>
        private void ChangeFundOfAMCColumnName(DataTable filterTable)
        {
            // Each listed case writes back the name it matched, so for this lookup type the filter
            // rows keep the names as supplied.
            string grpColumnName = "";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName = filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "FundID":
                            filterRow["ColumnDBName"] = "FundID"; //change the columnname to table1.columname
                            break;
                        case "FundShorName":
                            filterRow["ColumnDBName"] = "FundShorName";
                            break;
                        case "FundFullName":
                            filterRow["ColumnDBName"] = "FundFullName";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Method to Get Change Bran Of Prin Brok Column Name
        /// </summary>
        /// <param name="filterTable"></param>
        private void ChangeBranOfPrinBrokColumnName(DataTable filterTable)
        {
            // The BranchOfPrincipalBroker, BranchOfRegistrar and BranchOfAMC lookups each map the
            // generic ID and description to A.BranId and A.BranName.
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpID":
                            filterRow["ColumnDBName"] = "A.BranId"; 
                            break;
                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "A.BranName";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Method to Get Change Fund Of Folio  Column Name
        /// </summary>
        /// <param name="filterTable"></param>
        private void ChangeFundOfFolioColumnName(DataTable filterTable)
        {
            // The ID comes from alias A and the names from alias B; the key "FundFullname" must
            // match that exact casing.
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpID":
                            filterRow["ColumnDBName"] = "A.FundID"; 
                            break;
                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "B.FundShorName";
                            break;
                        case "FundFullname":
                            filterRow["ColumnDBName"] = "B.FundFullname";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Method to Get Change Bran Of Registrar Column Name
        /// </summary>
        /// <param name="filterTable"></param>
        private void ChangeBranOfRegistrarColumnName(DataTable filterTable)
        {
            // Same mapping as the other branch lookups: A.BranId and A.BranName.
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpID":
                            filterRow["ColumnDBName"] = "A.BranId"; 
                            break;
                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "A.BranName";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to Get Change Bran Of AMC Column Name
        /// </summary>
        /// <param name="filterTable"></param>
        private void ChangeBranOfAMCColumnName(DataTable filterTable)
        {
            // Same mapping as the other branch lookups: A.BranId and A.BranName.
            string grpColumnName="";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName= filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpID":
                            filterRow["ColumnDBName"] = "A.BranId"; 
                            break;
                        case "LookUpDescription":
                            filterRow["ColumnDBName"] = "A.BranName";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method returns ColumnName with Data between Start and End Syntax  (colName]  like  'abc'), 
        /// if more than 1 value is there then returns columnName like '' abc '' or columName like '' pqr ''
        /// </summary>
        /// <returns></returns>
        private string GetMultipleValuesString(string columnNameWithOperator, string startSyntax, string dataValue, string endSyntax)
        {
            // Splits dataValue on commas and trims each part. Each part is wrapped in startSyntax
            // and endSyntax after the column and operator, and the parts are joined with OR, or
            // with AND for " <> ", so a not-equal list excludes every value.
            string[] tempValuesArray = null;
            string tempValuesString = "";
            try
            {
                // An empty dataValue still yields one empty part, so NotEqual with a blank value
                // gives "( Col <> '''' )".
                tempValuesArray = dataValue.Split(',');
                for (int i = 0; i < tempValuesArray.Length; i++)
                {
                    if (i == 0)
                        tempValuesString = columnNameWithOperator + startSyntax + tempValuesArray[i].Trim() + endSyntax;
                    else
                    {
                        // Example: " <> " with "A, B" gives "Col <> ''A'' AND Col <> ''B''", while
                        // " = " with the same values joins the parts with OR.
                        if (columnNameWithOperator.EndsWith(" <> "))
                            tempValuesString = tempValuesString + " AND " + columnNameWithOperator + startSyntax + tempValuesArray[i].Trim() + endSyntax;
                        else
                            tempValuesString = tempValuesString + " OR " + columnNameWithOperator + startSyntax + tempValuesArray[i].Trim() + endSyntax;
                    }
                }

                // The parentheses keep an OR list as one unit when GetWhereClause ANDs it with
                // other conditions.
                return "( " + tempValuesString + " )";
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to Get Change REIncentivesPayableScheme Column Name
        /// </summary>
        /// <param name="filterTable"></param>
        private void ChangeREIncentivesPayableSchemeColumnName(DataTable filterTable)
        {
            // Only the two date columns are rewritten, with the same time-stripping expression
            // used for incentive schemes; other names pass through.
            string grpColumnName = "";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName = filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "StarDate":
                            filterRow["ColumnDBName"] = "CONVERT(DATETIME, FLOOR(CONVERT(FLOAT,StarDate)))";
                            break;
                        case "EndDate":
                            filterRow["ColumnDBName"] = "CONVERT(DATETIME, FLOOR(CONVERT(FLOAT,EndDate)))";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to GetMagicPlan Data
        /// </summary>
        /// <param name="parameters"></param>
        public DataTable GetMagicPlan(string parameters)
        {
            // Passes the string straight to a freshly created DAL, with no filter processing and
            // no Where merging.
            DataTable dataTable = null;
            ILookUpDAL iLookUpDAL = null;
            try
            {
                iLookUpDAL = CreateDALInstance();
                dataTable = iLookUpDAL.GetMagicPlan(parameters);
                return dataTable;
            }
            catch
            {
                throw;
            }
            finally
            {
                iLookUpDAL = null;
            }

        }
	}

}
