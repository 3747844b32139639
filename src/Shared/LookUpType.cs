namespace Bralerio.Shared.VMGold.MF
{
    /// <summary>
    /// Lookups of the mutual-fund module
    /// </summary>
    public enum MFLookUpType
    {
        FinancialYear,
        AMC,
        Fund,
        FundClass,
        Folio,
        FolioByAMC,
        FundByAMC,
        FundOfFolio,
        Distributor,
        SalesChannel,
        PrincipalBroker,
        IncentiveScheme,
        REIncentivesPayableScheme,
        BranchOfAMC,
        BranchOfPrincipalBroker,
        BranchOfRegistrar,
        MagicPlan
    }

    /// <summary>
    /// Lookups of the insurance module
    /// </summary>
    public enum MILookUpType
    {
        Insurer
    }
}
