using System.Collections.Generic;
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.DataAccess.SQLServerDAL.VMGold.MF
{
    /// <summary>
    /// SQL Server data access of the insurance lookups, with the aliases of LookUpBLMI.ChangeInsurerColumnName
    /// </summary>
    public class LookUpDALMI : ILookUpDALMI
    {
        /// <summary>
        /// DataLibrary variable object
        /// </summary>
        DataLib dataLibrary = null;

        static readonly Dictionary<MILookUpType, string> lookUpQueries = new Dictionary<MILookUpType, string>
        {
            { MILookUpType.Insurer, "SELECT A.InsuID AS LookUpID, A.InsuShorName, A.InsuName AS LookupDescription, A.InsuWebSiteURL AS WebSite FROM Insurer A WHERE 1 = 1" }
        };

        public LookUpDALMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        public DataTable LookUpData(MILookUpType lookUpType)
        {
            return LookUpData(lookUpType, null);
        }

        public DataTable LookUpData(MILookUpType lookUpType, DBParameters parameters)
        {
            try
            {
                return this.dataLibrary.ExecuteDataTable(LookUpDAL.AppendWhere(lookUpQueries[lookUpType], parameters), parameters);
            }
            catch
            {
                throw;
            }
        }

        public DataSet LookUpPageData(MILookUpType lookUpType, DBParameters parameters)
        {
            try
            {
                return this.dataLibrary.ExecuteDataSet(LookUpDAL.AppendWhere(lookUpQueries[lookUpType], parameters), parameters);
            }
            catch
            {
                throw;
            }
        }
    }
}
