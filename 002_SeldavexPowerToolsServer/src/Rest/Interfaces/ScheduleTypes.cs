/*
 * Kinds of work a schedule drives. Extract is the default value.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public enum ScheduleTypes
    {
        Extract,
        Subscription,
        ActiveDirectorySync,
        Flow,
        DataAcceleration
    }
}
