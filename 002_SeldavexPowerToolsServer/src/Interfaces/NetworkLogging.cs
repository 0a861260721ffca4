using System;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Flags used to indicate whether network logging should be enabled any whether to log only text-based requests/responses or also include binary files
    /// </summary>
    [Flags]
    public enum NetworkLogging
    {
        /// <summary>
        /// Network logging disabled
        /// </summary>
        None = 0,
        /// <summary>
        /// Network logging enabled for text-based requests/responses
        /// </summary>
        Text = 1,
        /// <summary>
        /// Network logging enabled for binary files
        /// </summary>
        Binary = 2
    }
}
