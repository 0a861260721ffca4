/*
 * Says whether content sits in a project or a personal space.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    public enum LocationType
    {
        Project,
        PersonalSpace
    }
}
