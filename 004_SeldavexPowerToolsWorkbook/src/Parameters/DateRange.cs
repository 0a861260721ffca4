/*
 * Date range that steps in days by default and formats its bounds as hash-delimited dates.
 */
namespace Seldavex.PowerTools.Workbook.Parameters
{
    public sealed class DateRange : BaseDateTypeValueRange<DatePart>
    {
        protected override DatePart DefaultStepPeriod { get; } = DatePart.Days;

        protected override string ValueFormatString { get; } = "#yyyy-MM-dd#";
    }
}
