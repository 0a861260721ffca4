using System;
using System.Data.Common;

namespace Seldavex.PowerTools.Server.Data
{
    public static class DbCommandTimeoutExtensions
    {
        /// <summary>
        /// Sets the command time-out, rounded up to whole seconds.
        /// </summary>
        public static void SetCommandTimeout(this DbCommand cmd, TimeSpan timeout)
        {
            cmd.CommandTimeout = (int)Math.Ceiling(timeout.TotalSeconds);
        }
    }
}
