/*
 * Filter classes tagged with their stored strings. Categorical is the default, and RelativeDate is
 * stored in hyphenated form as "relative-date".
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    public enum FilterClass
    {
        [SeldavexValue("categorical")]
        Categorical,
        [SeldavexValue("function")]
        Function,
        [SeldavexValue("manual")]
        Manual,
        [SeldavexValue("quantitative")]
        Quantitative,
        [SeldavexValue("relative-date")]
        RelativeDate
    }
}
