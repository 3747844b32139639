/*
 * Maps each lookup type to a fixed SELECT and runs it through DataLib after appending the caller's
 * own condition. The generic base holds the type-to-query dictionary that each subclass passes to
 * its constructor. LookUpData and LookUpPageData share one path: pick the query by key, AND the
 * Where parameter onto it, then hand the text and the same parameters to DataLib. LookUpDAL
 * supplies the mutual-fund queries and adds GetMagicPlan, which skips the dictionary.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.DataAccess.SQLServerDAL.VMGold.MF
{
    /// <summary>
    /// Runs the query of a lookup type, with the parameter "Where" ANDed to it
    /// </summary>
    public abstract class LookUpQueryDAL<TLookUpType>
    {
        /// <summary>
        /// DataLibrary variable object
        /// </summary>
        protected DataLib dataLibrary = null;
        /// <summary>
        /// This is the subclass's static dictionary passed by reference, so every instance of that
        /// subclass shares it. A lookup type with no key makes the indexer below throw
        /// KeyNotFoundException.
        /// </summary>
        Dictionary<TLookUpType, string> lookUpQueries = null;

        protected LookUpQueryDAL(DataLib dataLib, Dictionary<TLookUpType, string> queries)
        {
            this.dataLibrary = dataLib;
            this.lookUpQueries = queries;
        }

        public DataTable LookUpData(TLookUpType lookUpType)
        {
            // Passing null means no Where is appended and DataLib binds no parameters.
            return LookUpData(lookUpType, null);
        }

        public DataTable LookUpData(TLookUpType lookUpType, DBParameters parameters)
        {
            try
            {
                // The Where goes into the query text. The same DBParameters, the Where entry
                // included, are still bound by DataLib as @Name, which is how parameterised
                // queries such as FundByAMC get @AMCID.
                return this.dataLibrary.ExecuteDataTable(AppendWhere(this.lookUpQueries[lookUpType], parameters), parameters);
            }
            catch
            {
                throw;
            }
        }

        public DataSet LookUpPageData(TLookUpType lookUpType, DBParameters parameters)
        {
            try
            {
                // Uses the same query path as LookUpData; the rows come back as the only table of
                // a DataSet, so callers read Tables[0].
                return this.dataLibrary.ExecuteDataSet(AppendWhere(this.lookUpQueries[lookUpType], parameters), parameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ANDs the parameter "Where" to the query. The business logic writes it for a SQL string
        /// literal, each quote doubled: that one level is undone here.
        /// </summary>
        static string AppendWhere(string query, DBParameters parameters)
        {
            // A missing Where entry leaves this empty, so the query runs unchanged.
            string stWhere = "";
            if (parameters != null && parameters.Item("Where") != null)
            {
                // Concatenating with an empty string turns a null Value into an empty string.
                // Example: FundID <> 1 AND ( [Fund Short Name] LIKE ''Alpha%'' ) becomes FundID <>
                // 1 AND ( [Fund Short Name] LIKE 'Alpha%' ).
                stWhere = ("" + parameters.Item("Where").Value).Replace("''", "'");
            }
            // Whitespace-only text is skipped too. Every query in both dictionaries ends in a
            // WHERE clause (WHERE 1 = 1 when there is no real condition), so the AND always joins
            // an existing WHERE. The example above gives ... WHERE 1 = 1 AND (FundID <> 1 AND (
            // [Fund Short Name] LIKE 'Alpha%' )).
            if (stWhere.Trim() != "")
            {
                query = query + " AND (" + stWhere + ")";
            }
            return query;
        }
    }

    /// <summary>
    /// SQL Server data access of the mutual-fund lookups. Each query reads its tables under the
    /// names and aliases that LookUpBL's Change...ColumnName methods write into the Where parameter.
    /// </summary>
    public class LookUpDAL : LookUpQueryDAL<MFLookUpType>, ILookUpDAL
    {
        /// <summary>
        /// Fund, REIncentivesPayableScheme and MagicPlan select from a subquery, which makes
        /// aliases such as [Fund Short Name] or LookUpDescription real columns that an appended
        /// Where can name. SQL cannot refer to a SELECT alias in the WHERE of the same level. Folio
        /// is not wrapped, so a Where for it must use base names such as B.FoliNumb. FinancialYear
        /// has no entry here.
        /// </summary>
        static readonly Dictionary<MFLookUpType, string> lookUpQueries = new Dictionary<MFLookUpType, string>
        {
            { MFLookUpType.AMC, "SELECT AMCID AS LookUpID, AMCShorName AS LookUpDescription FROM AMC WHERE 1 = 1" },
            { MFLookUpType.Fund, "SELECT FundID AS LookUpID, [Fund Short Name] AS LookUpDescription, Type AS [Fund Type], Class AS [Fund Class] FROM (SELECT A.FundID, A.FundShorName AS [Fund Short Name], A.FundType AS Type, B.FundClasDesc AS Class FROM Fund A LEFT JOIN FundClass B ON A.FundClasID = B.FundClasID) F WHERE 1 = 1" },
            { MFLookUpType.FundClass, "SELECT FundClasID AS LookUpID, FundClasDesc AS LookUpDescription, FundCateDesc, FundSubCateDesc FROM FundClass WHERE 1 = 1" },
            { MFLookUpType.Folio, "SELECT A.FoliID AS LookUpId, C.ShorName AS LookUpDescription, B.FoliNumb AS FolioNumber, D.AMCShorName AS AMC, E.FundShorName AS Fund, C.GrouCode, E.FundFullName AS AMCFundName, C.GrouID FROM FolioFund A INNER JOIN Folio B ON A.FoliID = B.FoliID INNER JOIN InvestorGroup C ON B.GrouID = C.GrouID INNER JOIN AMC D ON B.AMCID = D.AMCID INNER JOIN Fund E ON A.FundID = E.FundID WHERE 1 = 1" },
            { MFLookUpType.FolioByAMC, "SELECT A.FoliID, A.FoliNumb, B.GrouCode, B.GrouName, B.ShorName FROM Folio A INNER JOIN InvestorGroup B ON A.GrouID = B.GrouID WHERE A.AMCID = @AMCID" },
            { MFLookUpType.FundByAMC, "SELECT FundID, FundShorName, FundFullName FROM Fund WHERE AMCID = @AMCID" },
            { MFLookUpType.FundOfFolio, "SELECT A.FundID AS LookUpID, B.FundShorName AS LookUpDescription, B.FundFullName AS FundFullname FROM FolioFund A INNER JOIN Fund B ON A.FundID = B.FundID WHERE A.FoliID = @FoliID" },
            { MFLookUpType.Distributor, "SELECT DistID AS LookUpID, DistName AS LookUpDescription, ARN AS ARNNumber FROM Distributor WHERE 1 = 1" },
            { MFLookUpType.SalesChannel, "SELECT SaleChanID AS LookUpID, ChanName AS LookUpDescription, ChanCode FROM SalesChannel WHERE 1 = 1" },
            { MFLookUpType.PrincipalBroker, "SELECT PrinBrokID AS LookUpID, PrinBrokName AS LookUpDescription FROM PrincipalBroker WHERE 1 = 1" },
            { MFLookUpType.IncentiveScheme, "SELECT InceID AS LookUpID, ScheTitl AS LookUpDescription, StarDate, EndDate FROM IncentiveScheme WHERE 1 = 1" },
            { MFLookUpType.REIncentivesPayableScheme, "SELECT LookUpID, LookUpDescription, StarDate, EndDate FROM (SELECT REInceID AS LookUpID, ScheTitl AS LookUpDescription, StarDate, EndDate FROM REIncentivesPayableScheme) A WHERE 1 = 1" },
            { MFLookUpType.BranchOfAMC, "SELECT A.BranID AS LookUpID, A.BranName AS LookUpDescription FROM Branch A INNER JOIN AMC B ON A.AMCID = B.AMCID WHERE B.AMCID = @AMCID" },
            { MFLookUpType.BranchOfPrincipalBroker, "SELECT A.BranID AS LookUpID, A.BranName AS LookUpDescription FROM Branch A INNER JOIN PrincipalBroker B ON A.PrinBrokID = B.PrinBrokID WHERE B.PrinBrokID = @PrinBrokID" },
            { MFLookUpType.BranchOfRegistrar, "SELECT A.BranID AS LookUpID, A.BranName AS LookUpDescription FROM Branch A INNER JOIN Registrar B ON A.RegiID = B.RegiID WHERE B.RegiID = @RegiID" },
            { MFLookUpType.MagicPlan, "SELECT LookUpID, LookUpDescription FROM (SELECT MagiPlanID AS LookUpID, PlanName AS LookUpDescription FROM MagicPlan) A WHERE 1 = 1" }
        };

        /// <summary>
        /// Hands the static query table to the base, which keeps dataLib as the protected
        /// dataLibrary.
        /// </summary>
        public LookUpDAL(DataLib dataLib)
            : base(dataLib, lookUpQueries)
        {
        }

        /// <summary>
        /// Returns the magic plan whose ID the string holds
        /// </summary>
        /// <param name="parameters"></param>
        public DataTable GetMagicPlan(string parameters)
        {
            DBParameters dbParameters = new DBParameters();
            try
            {
                // The string is bound unchanged as @MagiPlanID. No lookup query and no Where are
                // used, so the columns are MagiPlanID and PlanName rather than LookUpID and
                // LookUpDescription.
                dbParameters.Add(new DBParameter("MagiPlanID", parameters));
                return this.dataLibrary.ExecuteDataTable("SELECT MagiPlanID, PlanName FROM MagicPlan WHERE MagiPlanID = @MagiPlanID", dbParameters);
            }
            catch
            {
                throw;
            }
        }
    }
}
