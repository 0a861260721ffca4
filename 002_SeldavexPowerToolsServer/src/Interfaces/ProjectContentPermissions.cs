/*
 * Four project content permission settings, with None as the zero default.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    public enum ProjectContentPermissions
    {
        None,

        LockedToProject,

        ManagedByOwner,

        LockedToProjectWithoutNested
    }
}
