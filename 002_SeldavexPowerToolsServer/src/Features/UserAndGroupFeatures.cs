/*
 * Lists user and group operations a feature set can track. Filter and sort members are separate
 * for groups and for users.
 */
namespace Seldavex.PowerTools.Server.Features
{
    public enum UserAndGroupFeatures
    {
        CreateGroup,
        AddUserToGroup,
        AddUserToSite,
        GetUsersInGroup,
        GetUsersOnSite,
        QueryGroups,
        QueryUserOnSite,
        UpdateGroup,
        UpdateUser,
        RemoveUserFromGroup,
        RemoveUserFromSite,
        DeleteGroup,
        FilterGroups,
        SortGroups,
        FilterUsers,
        SortUsers,
        ExcludeSsoInfo
    }
}
