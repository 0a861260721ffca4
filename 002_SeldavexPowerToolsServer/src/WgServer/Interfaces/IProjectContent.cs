namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Content that sits in a project.
    /// </summary>
    public interface IProjectContent
    {
        IProject Project { get; }
    }
}
