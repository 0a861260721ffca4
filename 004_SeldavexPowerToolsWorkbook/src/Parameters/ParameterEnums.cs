namespace Seldavex.PowerTools.Workbook.Parameters
{
    /// <summary>Which values a parameter accepts (its "param-domain-type").</summary>
    public enum AllowedValues
    {
        [SeldavexValue("all")]
        All,
        [SeldavexValue("list")]
        List,
        [SeldavexValue("range")]
        Range,
    }

    /// <summary>Which values a string parameter accepts (its "param-domain-type").</summary>
    public enum AllowedStringValues
    {
        [SeldavexValue("all")]
        All,
        [SeldavexValue("list")]
        List,
    }

    /// <summary>The step period of a date range parameter.</summary>
    public enum DatePart
    {
        [SeldavexValue("Years")]
        Years,
        [SeldavexValue("Quarters")]
        Quarters,
        [SeldavexValue("Months")]
        Months,
        [SeldavexValue("Weeks")]
        Weeks,
        [SeldavexValue("Days")]
        Days,
    }

    /// <summary>The step period of a date-and-time range parameter.</summary>
    public enum DateTimePart
    {
        [SeldavexValue("Years")]
        Years,
        [SeldavexValue("Quarters")]
        Quarters,
        [SeldavexValue("Months")]
        Months,
        [SeldavexValue("Weeks")]
        Weeks,
        [SeldavexValue("Days")]
        Days,
        [SeldavexValue("Hours")]
        Hours,
        [SeldavexValue("Minutes")]
        Minutes,
        [SeldavexValue("Seconds")]
        Seconds,
    }

    /// <summary>A parameter whose values are shown through a display format.</summary>
    public interface IFormattableParameter
    {
        string DisplayFormat { get; set; }
    }
}
