/*
 * Collection of date parameter values whose factory builds a DateParameterValue from a date and an
 * optional alias.
 */
namespace Seldavex.PowerTools.Workbook.Parameters
{
    public sealed class DateParameterValueCollection : ParameterValueCollection<DateParameterValue, System.DateTime>
    {
        protected override DateParameterValue CreateValue(System.DateTime value, string alias = null)
        {
            return new DateParameterValue(value, alias);
        }
    }
}
