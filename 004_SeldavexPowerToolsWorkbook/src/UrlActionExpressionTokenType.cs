/*
 * Kinds of token in a URL action expression; None is zero.
 */
namespace Seldavex.PowerTools.Workbook
{
    internal enum UrlActionExpressionTokenType
    {
        None,
        Parameter,
        Field
    }
}
