using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Maps to the file's filter class strings.
    /// </summary>
    public enum FilterClass
    {
        [TableauValue("categorical")]
        Categorical,
        [TableauValue("function")]
        Function,
        [TableauValue("manual")]
        Manual,
        [TableauValue("quantitative")]
        Quantitative,
        [TableauValue("relative-date")]
        RelativeDate
    }
}
