/*
 * Schedule repeat periods. Hourly is value 0, so it is the default.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public enum ScheduleFrequencies
    {
        Hourly,
        Daily,
        Weekly,
        Monthly
    }
}
