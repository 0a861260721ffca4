/*
 * How a schedule's jobs run, in parallel or serially. Parallel is the default value.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public enum ScheduleExecutionOrders
    {
        Parallel,
        Serial
    }
}
