namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Where the running application keeps its files.
    /// </summary>
    public interface IRmtApplicationEnvironment
    {
        /// <summary>
        /// The folder the application writes its logs to.
        /// </summary>
        string LogDirectory { get; }
    }
}
