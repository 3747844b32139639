using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.AppServices.DataAccess.SQLServerDAL.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF
{
    /// <summary>
    /// Creates the mutual-fund lookup DAL over its data library
    /// </summary>
    public class LookUpDALFactory
    {
        DataLib dataLibrary = null;

        public LookUpDALFactory(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        public ILookUpDAL GetLookUpDAL()
        {
            return new LookUpDAL(this.dataLibrary);
        }
    }

    /// <summary>
    /// Creates the insurance lookup DAL over its data library
    /// </summary>
    public class LookUpDALFactoryMI
    {
        /// <summary>
        /// The DAL takes its data library from GetLookUpDAL
        /// </summary>
        public LookUpDALFactoryMI(DataLib dataLib)
        {
        }

        public ILookUpDALMI GetLookUpDAL(DataLib dataLib)
        {
            return new LookUpDALMI(dataLib);
        }
    }
}
