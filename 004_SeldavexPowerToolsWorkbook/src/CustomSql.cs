using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Workbook
{
    internal static class CustomSql
    {
        /// <summary>
        /// Matches a single &lt;[Parameters].[Name]&gt; token, with the Parameters prefix matched
        /// in any case and doubled &lt;&lt;, &gt;&gt;, [[ or ]] allowed in the name. The
        /// lookarounds skip tokens that sit inside doubled angle brackets. The closing ']'
        /// before the '&gt;' is optional, so names written without brackets match whole.
        /// </summary>
        internal static readonly Regex PARAMETER_REGEX = new Regex(@"(?<=^|[^<])<\[?(?i)parameters(?-i)\]?\.\[?(?<paramName>([^<>\[\]]|<<|>>|\[\[|\]\])*?)\]?>(?=$|[^>])");
    }
}
