/*
 * Lists the schedule operations a feature set can track.
 */
namespace Seldavex.PowerTools.Server.Features
{
    public enum ScheduleFeatures
    {
        AddDataSourceToSchedule,
        AddWorkbookToSchedule
    }
}
