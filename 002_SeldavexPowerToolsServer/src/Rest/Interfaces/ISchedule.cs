/*
 * Full schedule: the list-item fields plus execution order and frequency details.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface ISchedule : IScheduleListItem
    {
        ScheduleExecutionOrders ExecutionOrder { get; }

        IScheduleFrequencyDetails FrequencyDetails { get; }
    }
}
