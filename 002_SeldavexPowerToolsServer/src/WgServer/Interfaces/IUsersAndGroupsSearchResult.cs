namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Users and groups whose names match a search.
    /// </summary>
    public interface IUsersAndGroupsSearchResult
    {
        bool HasMoreGroups { get; }

        bool HasMoreUsers { get; }

        IUser[] Users { get; }

        IGroup[] Groups { get; }
    }
}
