using System.Diagnostics;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Trace sources used in the Workbook SDK.
    /// </summary>
    public static class WorkbookSdkTraceSources
    {
        /// <summary>
        /// Trace source for the core Workbook SDK, used to log the internal state of the SDK.
        /// </summary>
        public static readonly TraceSource WorkbookSdk = new TraceSource("Tableau.PowerTools.Workbook");
    }
}
