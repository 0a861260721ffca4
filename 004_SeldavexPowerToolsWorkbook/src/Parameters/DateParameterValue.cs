/*
 * Wraps one date choice of a date parameter and renders it as a year-month-day literal between
 * hash marks.
 */
namespace Seldavex.PowerTools.Workbook.Parameters
{
    public sealed class DateParameterValue : ParameterValue<System.DateTime>
    {
        public DateParameterValue(System.DateTime value, string alias = null) : base(value, alias)
        {
        }

        internal override string GetValueString()
        {
            return Value.ToString("#yyyy-MM-dd#");
        }
    }
}
