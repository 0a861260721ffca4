namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Content of the monitored server's content graph, known by its content URL and its name.
    /// </summary>
    public interface IGraphContentUrl
    {
        string ContentUrl { get; }

        string Name { get; }
    }
}
