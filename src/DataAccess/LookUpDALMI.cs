/*
 * Supplies the insurance lookup queries to the shared LookUpQueryDAL base, which runs them with
 * any Where ANDed on. Insurer is the only lookup. Its InsuName is aliased LookupDescription and
 * InsuShorName keeps its own name, and filters name those columns.
 */
using System.Collections.Generic;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.DataAccess.SQLServerDAL.VMGold.MF
{
    /// <summary>
    /// SQL Server data access of the insurance lookups, with the aliases of LookUpBLMI.ChangeInsurerColumnName
    /// </summary>
    public class LookUpDALMI : LookUpQueryDAL<MILookUpType>, ILookUpDALMI
    {
        static readonly Dictionary<MILookUpType, string> lookUpQueries = new Dictionary<MILookUpType, string>
        {
            { MILookUpType.Insurer, "SELECT A.InsuID AS LookUpID, A.InsuShorName, A.InsuName AS LookupDescription, A.InsuWebSiteURL AS WebSite FROM Insurer A WHERE 1 = 1" }
        };

        public LookUpDALMI(DataLib dataLib)
            : base(dataLib, lookUpQueries)
        {
        }
    }
}
