/*
 * Reports whether a formula string calls any of the user-identity functions in
 * USER_FILTER_FUNCTIONS. It walks the parser's token stream and returns true at the first function
 * token whose name is in that set. Null or empty input gives false without parsing.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    internal static class CalculationExpressionExtensions
    {
        /// <summary>
        /// The set is built on first use, and names are matched with the shared constant comparer
        /// rather than plain ordinal equality.
        /// </summary>
        private static Lazy<HashSet<string>> USER_FILTER_FUNCTIONS =
            new Lazy<HashSet<string>>(() => new HashSet<string>(SeldavexConstants.CaseInsensitiveStringComparer)
                {"ISCURRENTUSER", "ISMEMBEROF", "USERNAME"});

        public static bool HasUserFilterFunctions(this string exp)
        {
            if (string.IsNullOrEmpty(exp))
            {
                return false;
            }

            CalculationFormulaParser parser = new CalculationFormulaParser(exp, usesDisplayNames: false);
            while (parser.Read())
            {
                if (parser.TokenType == CalculationFormulaTokenType.Function &&
                    parser.Value != null &&
                    USER_FILTER_FUNCTIONS.Value.Contains(parser.Value))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
