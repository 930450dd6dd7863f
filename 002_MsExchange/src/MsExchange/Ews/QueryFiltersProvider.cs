/*
 * Builds an EWS restriction matching one unindexed field against a value. The match is
 * case-insensitive over the whole string, so Inbox matches inbox but not Inbox2.
 */
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal static class QueryFiltersProvider
    {
        public static RestrictionType ByUnindexedFieldFilter(UnindexedFieldURIType fieldUri, string fieldValue)
        {
            PathToUnindexedFieldType itemPath = new PathToUnindexedFieldType() { FieldURI = fieldUri };
            ConstantValueType containsValue = new ConstantValueType() { Value = fieldValue };
            ContainsExpressionType containsExpressionType = new ContainsExpressionType()
            {
                Constant = containsValue, Item = itemPath,
                ContainmentComparisonSpecified = true, ContainmentComparison = ContainmentComparisonType.IgnoreCase,
                ContainmentModeSpecified = true, ContainmentMode = ContainmentModeType.FullString
            };
            return new RestrictionType() { Item = containsExpressionType };
        }

    }
}
