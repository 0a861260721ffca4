using System;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Each member has two spellings: TableauValue as written in the file and CssValue in lower
    /// case; both must stay unique for the round trip to work.
    /// </summary>
    public enum FieldAggregationType
    {
        [TableauValue("None")]
        [CssValue("none")]
        None,

        [TableauValue("Attribute")]
        [CssValue("attr")]
        Attribute,

        [TableauValue("Avg")]
        [CssValue("avg")]
        Avg,

        [TableauValue("Collect")]
        [CssValue("collect")]
        Collect,

        [TableauValue("Count")]
        [CssValue("count")]
        Count,

        [TableauValue("CountD")]
        [CssValue("countd")]
        CountD,

        [TableauValue("Day")]
        [CssValue("day")]
        Day,

        /// <summary>
        /// The "-Trunc" members keep the full date up to that level, whereas plain Day, Month and
        /// so on give only the date part.
        /// </summary>
        [TableauValue("Day-Trunc")]
        [CssValue("day-trunc")]
        DayTruncated,

        [TableauValue("Default")]
        [CssValue("default")]
        Default,

        [TableauValue("Hour")]
        [CssValue("hour")]
        Hour,

        [TableauValue("Hour-Trunc")]
        [CssValue("hour-trunc")]
        HourTruncated,

        [TableauValue("InOut")]
        [CssValue("inout")]
        InOut,

        [TableauValue("Max")]
        [CssValue("max")]
        Max,

        /// <summary>
        /// MDY and MY are date-level aggregations, not statistical ones.
        /// </summary>
        [TableauValue("MDY")]
        [CssValue("mdy")]
        MDY,

        [TableauValue("Median")]
        [CssValue("median")]
        Median,

        [TableauValue("Min")]
        [CssValue("min")]
        Min,

        [TableauValue("Minute")]
        [CssValue("minute")]
        Minute,

        [TableauValue("Minute-Trunc")]
        [CssValue("minute-trunc")]
        MinuteTruncated,

        [TableauValue("Month")]
        [CssValue("month")]
        Month,

        [TableauValue("Month-Trunc")]
        [CssValue("month-trunc")]
        MonthTruncated,

        [TableauValue("MY")]
        [CssValue("my")]
        MY,

        [TableauValue("Percentile")]
        [CssValue("percentile")]
        Percentile,

        [TableauValue("Quarter")]
        [CssValue("quarter")]
        Quarter,

        [TableauValue("Quarter-Trunc")]
        [CssValue("quarter-trunc")]
        QuarterTruncated,

        [TableauValue("Second")]
        [CssValue("second")]
        Second,

        [TableauValue("Second-Trunc")]
        [CssValue("second-trunc")]
        SecondTruncated,

        [TableauValue("Stdev")]
        [CssValue("stdev")]
        Stdev,

        [TableauValue("StdevP")]
        [CssValue("stdevp")]
        StdevP,

        [TableauValue("Sum")]
        [CssValue("sum")]
        Sum,

        [TableauValue("SumXSqr")]
        [CssValue("sumxsqr")]
        SumXSqr,

        [TableauValue("User")]
        [CssValue("user")]
        User,

        [TableauValue("Var")]
        [CssValue("var")]
        Var,

        [TableauValue("VarP")]
        [CssValue("varp")]
        VarP,

        [TableauValue("Week")]
        [CssValue("week")]
        Week,

        [TableauValue("Weekday")]
        [CssValue("weekday")]
        Weekday,

        [TableauValue("Week-Trunc")]
        [CssValue("week-trunc")]
        WeekTruncated,

        [TableauValue("Year")]
        [CssValue("year")]
        Year,

        [TableauValue("Year-Trunc")]
        [CssValue("year-trunc")]
        YearTruncated,
    }
}
