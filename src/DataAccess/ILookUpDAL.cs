/*
 * Declares the lookup data-access contracts for mutual funds (keyed by MFLookUpType) and for
 * insurance (keyed by MILookUpType), each returning ADO.NET tables. The factories return LookUpDAL
 * and LookUpDALMI through them.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.MF
{
    /// <summary>
    /// Data access of the mutual-fund lookups
    /// </summary>
    public interface ILookUpDAL
    {
        DataTable LookUpData(MFLookUpType lookUpType);
        /// <summary>
        /// Each DBParameter in the list is a named value for the lookup's query.
        /// </summary>
        DataTable LookUpData(MFLookUpType lookUpType, DBParameters parameters);
        DataSet LookUpPageData(MFLookUpType lookUpType, DBParameters parameters);
        DataTable GetMagicPlan(string parameters);
    }

    /// <summary>
    /// Data access of the insurance lookups
    /// </summary>
    public interface ILookUpDALMI
    {
        /// <summary>
        /// MILookUpType has a single member, Insurer, so that is the only lookup these overloads
        /// can be given.
        /// </summary>
        DataTable LookUpData(MILookUpType lookUpType);
        DataTable LookUpData(MILookUpType lookUpType, DBParameters parameters);
        DataSet LookUpPageData(MILookUpType lookUpType, DBParameters parameters);
    }
}
