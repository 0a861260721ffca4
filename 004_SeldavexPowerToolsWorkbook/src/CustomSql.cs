using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Workbook
{
    internal static class CustomSql
    {
        /// <summary>
        /// Matches a single &lt;[Parameters].[Name]&gt; token, with the Parameters prefix matched
        /// in any case and doubled &lt;&lt;, &gt;&gt;, [[ or ]] allowed in the name. The
        /// lookarounds skip tokens that sit inside doubled angle brackets. The closing [^&gt;]
        /// consumes one character before the '&gt;', so a name needs at least one character.
        /// </summary>
        internal static readonly Regex PARAMETER_REGEX = new Regex(@"(?<=^|[^<])<\[?(?i)parameters(?-i)\]?\.\[?(?<paramName>([^<>\[\]]|<<|>>|\[\[|\]\])*?)\]?[^>]>(?=$|[^>])");
    }
}
