namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A node of a monitored environment.
    /// </summary>
    public interface IServer
    {
        string Name { get; }

        /// <summary>
        /// Whether the node is the environment's initial node (the one running the controller).
        /// </summary>
        bool IsInitialNode { get; }
    }
}
