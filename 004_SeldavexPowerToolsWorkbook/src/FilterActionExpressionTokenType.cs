/*
 * Internal token categories for a filter action expression, with None as the default.
 */
namespace Seldavex.PowerTools.Workbook
{
    internal enum FilterActionExpressionTokenType
    {
        None,
        TargetSheet,
        TargetFilter
    }
}
