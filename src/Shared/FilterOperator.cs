namespace Bralerio.Shared
{
    /// <summary>
    /// Operator of a row of the filter-condition table (its OperatorValue column)
    /// </summary>
    public enum FilterOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        LessThan,
        GreaterThanEqualTo,
        LessThanEqualTo,
        StartsWith,
        EndsWith,
        Contains
    }
}
