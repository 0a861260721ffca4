using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.Diagnostics.Logging
{
    /// <summary>
    /// Logger usable at startup, before the host's logging exists.
    /// </summary>
    public interface IBootstrapLog : ILogger
    {
        /// <summary>
        /// The folder the log file is written to.
        /// </summary>
        string LogDirectory { get; }
    }
}
