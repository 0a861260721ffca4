using System.Diagnostics;

namespace Seldavex.PowerTools.Server.Common
{
    public static class DebugHelper
    {
        /// <summary>
        /// Stops in the debugger, when one is attached, at a spot worth a look; does nothing otherwise.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Break()
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
    }
}
