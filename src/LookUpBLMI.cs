/*
 * Serves lookups for MILookUpType through an ILookUpDALMI obtained from LookUpDALFactoryMI, using
 * the DataLib assigned through the DataLibrary property. The DAL is cached in a field and reused
 * by later calls until LookUpPageData clears it in its finally block. Paged lookups turn filter
 * rows into a predicate that is ANDed onto the "Where" parameter, much as in LookUpBL, but values
 * are not split on commas and only Insurer lookups get column renaming. The LookUpData overloads
 * wrap exceptions that are not of the application exception type.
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
    public class LookUpBLMI
	{
        /// <summary>
        /// Cached DAL; while it is null, the next CreateDALInstance call builds a new one.
        /// </summary>
        private ILookUpDALMI iLookUpDAL = null;
        private DataLib dataLibrary = null;

        /// <summary>
        /// DataLibrary must be assigned before the first data call, because CreateDALInstance
        /// passes it to the factory.
        /// </summary>
        public LookUpBLMI() { }

        public DataLib DataLibrary
        {
            set { this.dataLibrary = value; }
            get { return this.dataLibrary; }
        }

        private ILookUpDALMI CreateDALInstance()
        {
            LookUpDALFactoryMI objLookUpDALFactory = null;
            try
            {
                // A DAL is built only when none is cached, so changing DataLibrary after the first
                // build has no effect until LookUpPageData clears the cache.
                if (iLookUpDAL == null)
                {
                    objLookUpDALFactory = new LookUpDALFactoryMI(this.dataLibrary);
                    iLookUpDAL = objLookUpDALFactory.GetLookUpDAL(this.dataLibrary);
                }

            }

            catch
            {
                throw;
            }
            return iLookUpDAL;

        }// end 

        public DataTable LookUpData(MILookUpType lookUpType)
        {
            DataTable dataTable = null;
            try
            {
                iLookUpDAL = CreateDALInstance();
                dataTable = iLookUpDAL.LookUpData(lookUpType);
                return dataTable;
            }

            catch (EXCEPTION.Exception eAflException)
            {
                // Application exceptions are rethrown as they are.
                throw eAflException;
            }
            catch (System.Exception ex)
            {
                // Any other exception is wrapped with a message naming the method followed by the
                // original message, and the original is kept as the inner exception.
                throw new EXCEPTION.Exception("SYSTEM exception occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.LookUpBL.LookUpData() " + ex.Message, ex);
            }

        }// end


        /// <summary>
        /// Same caching and exception wrapping as the single-argument overload; parameters are
        /// passed to the DAL unchanged.
        /// </summary>
        public DataTable LookUpData(MILookUpType lookUpType, DBParameters parameters)
        {
            DataTable dataTable = null;
            try
            {
                iLookUpDAL = CreateDALInstance();
                dataTable = iLookUpDAL.LookUpData(lookUpType, parameters);
               
                return dataTable;
            }

            catch (EXCEPTION.Exception eAflException)
            {
                throw eAflException;
            }
            catch (System.Exception ex)
            {
                throw new EXCEPTION.Exception("SYSTEM exception occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.LookUpBL.LookUpData() " + ex.Message, ex);
            }

        }// end 


        /// <summary>
        /// Method to Page through Rader
        /// </summary>
        /// <param name="lookUpType"></param>
        /// <param name="parameters"></param>
        /// <param name="filterConditionsTable"></param>
        /// <returns></returns>
        public DataSet LookUpPageData(MILookUpType lookUpType, DBParameters parameters, DataTable filterConditionsTable)
        {
            // When filterConditionsTable is null, the parameters reach the DAL untouched.
            // Otherwise parameters must be non-null, and its Where value is merged and replaced or
            // added in the caller's object, as in LookUpBL.
            DataSet dataset = null;
            string oldString = "";
            string newString = "";
            try
            {
                iLookUpDAL = CreateDALInstance();

                if (filterConditionsTable != null)
                {
                    if (parameters.Item("Where") != null)
                    {
                        oldString = "" + parameters.Item("Where").Value;
                    }

                    newString = CreateWhereClause(lookUpType, filterConditionsTable);
                    if (oldString != "" && newString != "")
                    {
                        newString = oldString + " AND " + newString;
                    }
                    else if (oldString != "" && newString == "")
                    {
                        newString = oldString;
                    }

                    if (parameters.Item("Where") != null)
                    {
                        parameters.Item("Where").Value = newString;
                    }
                    else
                    {
                        parameters.Add(new DBParameter("Where", newString));
                    }
                }

                dataset = iLookUpDAL.LookUpPageData(lookUpType, parameters);
                return dataset;

            }

            catch
            {
                throw;
            }
            finally
            {
                // Clearing the field here, and not in the LookUpData overloads, is what ends DAL
                // reuse, so the next call of any method builds a fresh DAL.
                iLookUpDAL = null;
                filterConditionsTable = null;
                oldString = "";
                newString = "";
            }


        }// end 

        #region GetWhereClause parameter management


        /// <summary>
        /// Only Insurer rows are renamed, in place on the caller's table; other lookup types keep
        /// the supplied names, and a null table gives an empty string.
        /// </summary>
        private string CreateWhereClause(MILookUpType lookUpType, DataTable filterTable)
        {
            string newString = "";
            try
            {
                if (filterTable != null)
                {
                    switch (lookUpType)
                    {
                        case MILookUpType.Insurer: 
                            ChangeInsurerColumnName(filterTable);
                            break;
                    }
                    newString = GetWhereClause(filterTable);

                }
                return newString;

            }

            catch
            {
                throw;
            }

        }// end 

         /// <summary>
         /// One condition per row, joined by " AND " with no trailing separator; an empty table
         /// gives an empty string.
         /// </summary>
         private string GetWhereClause(DataTable filterTable)
        {
            string stWhereClause = "";
            string stRequiredStr = "";

            DataRow filterRow = null;

            try
            {
                FilterOperator filterOperator;

                for (int i = 0; i < filterTable.Rows.Count; i++)
                {
                    filterRow = filterTable.Rows[i];
                    filterOperator = (FilterOperator)filterRow["OperatorValue"];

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

        }// end 
         /// <summary>
         /// Same quoting as LookUpBL, but each value is used as one literal with no comma splitting
         /// and no parentheses. For example, Contains "ab" gives "Col LIKE ''%ab%''", and Equal
         /// "A,B" gives "Col = ''A,B''".
         /// </summary>
         private string GetRequiredString(DataRow filterCriteriaRow, string operatorString)
         {
             string stDataType = "";
             string stDataValue = "";
             string stRequiredstring = "";
             System.DateTime dtTemp;
             try
             {
                 stDataType = filterCriteriaRow["DataType"].ToString().Trim();
                 stDataValue = filterCriteriaRow["Value"].ToString().Trim().Replace("'", "''''");
                 FilterOperator filterOperator = (FilterOperator)filterCriteriaRow["OperatorValue"];

                 stRequiredstring = filterCriteriaRow["ColumnDBName"].ToString().Trim() + operatorString;

                 switch (stDataType)
                 {

                     case "System.DateTime":
                         // The value is parsed under the current culture, and a value that does
                         // not parse throws FormatException. It is rewritten as dd/MMM/yyyy with
                         // no wildcards for any operator.
                         dtTemp = System.Convert.ToDateTime(stDataValue);
                         return stRequiredstring + "''" + dtTemp.ToString("dd/MMM/yyyy") + "''";

                     case "System.String":
                         if (filterOperator == FilterOperator.Contains)
                         {
                             return stRequiredstring + "''%" + stDataValue + "%''";
                         }
                         break;

                     default:
                         return stRequiredstring + "''" + stDataValue + "''";

                 }

                 if (filterOperator == FilterOperator.StartsWith)
                 {
                     return stRequiredstring + "''" + stDataValue + "%''";
                 }
                 if (filterOperator == FilterOperator.EndsWith)
                 {
                     return stRequiredstring + "''%" + stDataValue + "''";
                 }
                 // A blank value with Equal matches empty strings or NULLs; other operators on a
                 // blank value compare against ''''.
                 if (stDataValue == "" && filterOperator == FilterOperator.Equal)  //Blank-''   --Blanks - ''
                 {
                     return "(" + filterCriteriaRow["ColumnDBName"].ToString().Trim() + " = '''' OR " + filterCriteriaRow["ColumnDBName"].ToString().Trim() + " IS NULL ) ";
                 }
                 return stRequiredstring + "''" + stDataValue + "''";
             }
             catch
             {
                 throw;
             }

            
        } // end

        #endregion




        #region Change Column Names Section

        /// <summary>
        /// Matching is exact and case-sensitive: "LookUpID" but "LookupDescription" with a
        /// lower-case u. Names that match no case pass through.
        /// </summary>
        private void ChangeInsurerColumnName(DataTable filterTable)
        {
            string grpColumnName = "";
            try
            {
                foreach (DataRow filterRow in filterTable.Rows)
                {
                    grpColumnName = filterRow["ColumnDBName"].ToString();
                    switch (grpColumnName)
                    {
                        case "LookUpID": filterRow["ColumnDBName"] = "A.InsuID";  //change the columnname to table1.columname
                            break;
                        case "InsuShorName": filterRow["ColumnDBName"] = "A.InsuShorName";
                            break;

                        case "LookupDescription": filterRow["ColumnDBName"] = "A.InsuName";
                            break;

                        case "WebSite": filterRow["ColumnDBName"] = "A.InsuWebSiteURL";
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        } // end method

       
        #endregion

    }// end class
}// End namespace
