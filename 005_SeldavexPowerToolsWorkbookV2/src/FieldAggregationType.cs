/*
 * Lists the aggregations and date parts a field can carry. Members have no explicit numbers, and
 * after None they run in alphabetical order of their C# names. So None is zero and the default,
 * and adding a member in its alphabetical place shifts the integer of every member after it.
 */
using System;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Each member has two spellings: SeldavexValue as written in the file and CssValue in lower
    /// case; both must stay unique for the round trip to work.
    /// </summary>
    public enum FieldAggregationType
    {
        [SeldavexValue("None")]
        [CssValue("none")]
        None,

        /// <summary>
        /// Attribute is the one member whose CSS spelling is not simply its file spelling in lower
        /// case. Attribute becomes attr, while for example Day-Trunc becomes day-trunc.
        /// </summary>
        [SeldavexValue("Attribute")]
        [CssValue("attr")]
        Attribute,

        [SeldavexValue("Avg")]
        [CssValue("avg")]
        Avg,

        [SeldavexValue("Collect")]
        [CssValue("collect")]
        Collect,

        [SeldavexValue("Count")]
        [CssValue("count")]
        Count,

        /// <summary>
        /// CountD keeps its capital D in the file spelling and drops it only in the CSS spelling.
        /// </summary>
        [SeldavexValue("CountD")]
        [CssValue("countd")]
        CountD,

        [SeldavexValue("Day")]
        [CssValue("day")]
        Day,

        /// <summary>
        /// The C# names spell out Truncated, but both stored spellings keep the short -Trunc
        /// suffix, so the file value cannot be built from the member name.
        /// </summary>
        [SeldavexValue("Day-Trunc")]
        [CssValue("day-trunc")]
        DayTruncated,

        [SeldavexValue("Default")]
        [CssValue("default")]
        Default,

        [SeldavexValue("Hour")]
        [CssValue("hour")]
        Hour,

        [SeldavexValue("Hour-Trunc")]
        [CssValue("hour-trunc")]
        HourTruncated,

        [SeldavexValue("InOut")]
        [CssValue("inout")]
        InOut,

        [SeldavexValue("Max")]
        [CssValue("max")]
        Max,

        [SeldavexValue("MDY")]
        [CssValue("mdy")]
        MDY,

        [SeldavexValue("Median")]
        [CssValue("median")]
        Median,

        [SeldavexValue("Min")]
        [CssValue("min")]
        Min,

        [SeldavexValue("Minute")]
        [CssValue("minute")]
        Minute,

        [SeldavexValue("Minute-Trunc")]
        [CssValue("minute-trunc")]
        MinuteTruncated,

        [SeldavexValue("Month")]
        [CssValue("month")]
        Month,

        [SeldavexValue("Month-Trunc")]
        [CssValue("month-trunc")]
        MonthTruncated,

        [SeldavexValue("MY")]
        [CssValue("my")]
        MY,

        [SeldavexValue("Percentile")]
        [CssValue("percentile")]
        Percentile,

        [SeldavexValue("Quarter")]
        [CssValue("quarter")]
        Quarter,

        [SeldavexValue("Quarter-Trunc")]
        [CssValue("quarter-trunc")]
        QuarterTruncated,

        [SeldavexValue("Second")]
        [CssValue("second")]
        Second,

        [SeldavexValue("Second-Trunc")]
        [CssValue("second-trunc")]
        SecondTruncated,

        [SeldavexValue("Stdev")]
        [CssValue("stdev")]
        Stdev,

        [SeldavexValue("StdevP")]
        [CssValue("stdevp")]
        StdevP,

        [SeldavexValue("Sum")]
        [CssValue("sum")]
        Sum,

        [SeldavexValue("SumXSqr")]
        [CssValue("sumxsqr")]
        SumXSqr,

        [SeldavexValue("User")]
        [CssValue("user")]
        User,

        [SeldavexValue("Var")]
        [CssValue("var")]
        Var,

        [SeldavexValue("VarP")]
        [CssValue("varp")]
        VarP,

        [SeldavexValue("Week")]
        [CssValue("week")]
        Week,

        [SeldavexValue("Weekday")]
        [CssValue("weekday")]
        Weekday,

        [SeldavexValue("Week-Trunc")]
        [CssValue("week-trunc")]
        WeekTruncated,

        [SeldavexValue("Year")]
        [CssValue("year")]
        Year,

        [SeldavexValue("Year-Trunc")]
        [CssValue("year-trunc")]
        YearTruncated,
    }
}
