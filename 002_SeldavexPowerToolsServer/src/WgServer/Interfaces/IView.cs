namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A view as the legacy API lists it.
    /// </summary>
    public interface IView
    {
        int Id { get; }

        string Name { get; }

        string RepositoryUrl { get; }

        string WorkbookUrl { get; }
    }
}
