/*
 * Token categories for a calculation formula, with None as the default.
 */
namespace Seldavex.PowerTools.Workbook
{
    public enum CalculationFormulaTokenType
    {
        None,
        Parameter,
        Field,
        StringLiteral,
        Comment,
        Function,
        Operator,
        Keyword
    }
}
