namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// The editable details of a node, as views and messages carry them.
    /// </summary>
    public abstract class EnvironmentServerBase : IServer
    {
        protected EnvironmentServerBase()
        {
        }

        protected EnvironmentServerBase(IServer server)
        {
            Name = server.Name;
            IsInitialNode = server.IsInitialNode;
        }

        public string Name { get; set; }

        public bool IsInitialNode { get; set; }
    }
}
