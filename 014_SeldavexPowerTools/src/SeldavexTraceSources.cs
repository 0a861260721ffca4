using System.Diagnostics;

namespace Seldavex.PowerTools
{
    public static class SeldavexTraceSources
    {
        /// <summary>
        /// Listeners and the switch level come from configuration under the source name
        /// "Seldavex.PowerTools".
        /// </summary>
        public static readonly TraceSource Seldavex = new TraceSource("Seldavex.PowerTools");
    }
}
