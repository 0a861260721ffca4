namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A project as the legacy API lists it.
    /// </summary>
    public interface IProject
    {
        int Id { get; }

        string Name { get; }

        int ParentProjectId { get; }

        int ChildProjectCount { get; }
    }
}
